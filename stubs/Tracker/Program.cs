// Stand-in for the game's tracker server: listens at http://localhost:8080/DumberThanFB/Tracker and refuses
// every promo code (action=800) with <BADCODE></BADCODE>. Other actions get an empty answer.
using System;
using System.Net;
using System.Text;

HttpListener listener = new HttpListener();
listener.Prefixes.Add("http://localhost:8080/DumberThanFB/");
listener.Start();
Console.WriteLine("tracker stand-in listening on http://localhost:8080/DumberThanFB/Tracker");
while (true)
{
	HttpListenerContext context = listener.GetContext();
	string action = context.Request.QueryString["action"];
	byte[] answer = Encoding.ASCII.GetBytes(action == "800" ? "<BADCODE></BADCODE>" : "");
	Console.WriteLine("action=" + action + " code=" + context.Request.QueryString["code"]);
	context.Response.OutputStream.Write(answer, 0, answer.Length);
	context.Response.Close();
}
