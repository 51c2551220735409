// The player: creates the game through maingame.Instance and does the engine's part, one frame loop driven by
// commands read one a line from standard input. After each command it prints what the last frame showed.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

Engine.RealTime = true;
maingame game = maingame.Instance;
Engine.Frame();
Show();
string line;
while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
{
	string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (w.Length == 0) continue;
	try
	{
		switch (w[0])
		{
			case "click": Engine.Click(Number(w[1]), Number(w[2])); break;
			case "drag": Engine.Drag(Number(w[1]), Number(w[2]), Number(w[3]), Number(w[4])); break;
			case "type": Engine.Type(line.Trim().Substring(4).TrimStart()); break;
			case "key": Engine.Key(Enum.Parse<KeyCode>(w[1], true)); break;
			case "wait": Engine.Wait(Number(w[1])); break;
			default: throw new FormatException();
		}
	}
	catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
	{
		Console.WriteLine("commands: click X Y | drag X Y DX DY | type TEXT | key Escape | wait SECONDS");
		continue;
	}
	Show();
}
if (Engine.QuitRequested) Console.WriteLine("== the game quit");

static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

static void Show()
{
	Console.WriteLine("== frame at " + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + " s");
	List("labels", Engine.Labels);
	List("text fields", Engine.Fields);
	List("textures", Engine.Textures);
	List("sprites", Engine.Sprites);
	if (Engine.Clips.Count > 0) Console.WriteLine("clips started: " + string.Join(", ", Engine.Clips));
}

static void List(string title, List<Shown> items)
{
	if (items.Count == 0) return;
	Console.WriteLine(title + ":");
	foreach (Shown s in items) Console.WriteLine("  " + s);
}
