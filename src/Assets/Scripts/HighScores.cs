using System;

// What is saved between games (highscores.dat): the top scores, the stats, the packs owned and the options.
[Serializable]
public class HighScores
{
	public string[] name = new string[maingame.maxhs];
	public string[] cat = new string[maingame.maxhs];
	public int[] score = new int[maingame.maxhs];
	public int[] stats = new int[12];
	/// <summary>
	/// Bit mask of owned packs; the store tests its bits and a good code ORs more in.
	/// </summary>
	public int OwnedDB;
	public int lastdbplayed;
	public bool soundflag = true;
	public bool musicflag = true;
	public bool confirmflag;
}
