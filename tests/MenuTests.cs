/*
 * Tests of the main menu's entries: options radio buttons and their saving, button and answer
 * sounds, music fading, the help scroll view, exit and the back key. Radio finds an options row by
 * its label and returns the radio_ sprite whose vertical span holds the label's middle, or null
 * when none does.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>The radio button drawn on the row of an options entry.</summary>
	static string Radio(string entry)
	{
		Rect r = Play.Label(entry).rect;
		float y = r.y + r.height / 2;
		return Engine.Sprites.Find(s => s.text.StartsWith("radio_") && s.rect.yMin < y && s.rect.yMax > y)?.text;
	}

	static string[] Radios() => new[] { Radio("SOUND"), Radio("MUSIC"), Radio("CONFIRM ANSWERS") };

	static void ToOptions(Play p)
	{
		Play.ClickLabel("OPTIONS");
		Assert.True(Play.WaitFor(() => p.game.gamestate == maingame.gamestateoptions && Play.Shows("CONFIRM ANSWERS")));
	}

	static void DoneToMainMenu(Play p)
	{
		Play.ClickDone();
		Assert.True(Play.WaitFor(() => p.game.gamestate == maingame.gamestatemainmenu && p.game.boardmainmenu.ready && Play.Shows("PLAY")));
	}

	[Fact]
	public void OptionsFlipsARadioButtonThatSurvivesARestartAndDoneReturnsToTheMainMenu()
	{
		using Play p = new Play();
		p.ToMainMenu();
		ToOptions(p);
		// The defaults are sound on, music on and confirm answers off, matching HighScores' field
		// defaults.
		Assert.Equal(new[] { "radio_on", "radio_on", "radio_off" }, Radios());

		Play.ClickLabel("CONFIRM ANSWERS");
		Assert.Equal(new[] { "radio_on", "radio_on", "radio_on" }, Radios());
		DoneToMainMenu(p);

		p.Restart();
		p.ToMainMenu();
		ToOptions(p);
		Assert.Equal(new[] { "radio_on", "radio_on", "radio_on" }, Radios());
	}

	[Fact]
	public void WithSoundOnButtonsClickAndAnswersSoundWithSoundOffNothingDoes()
	{
		// A new Play per pass gives each run its own data folder, so options turned off in the
		// second pass start from the defaults.
		foreach (bool on in new[] { true, false })
		{
			using Play p = new Play();
			p.ToMainMenu();
			if (!on)
			{
				ToOptions(p);
				Play.ClickLabel("SOUND");
				Assert.Equal("radio_off", Radio("SOUND"));
				DoneToMainMenu(p);
			}
			Play.ClickLabel("PLAY");
			// Engine clears Clips at each command, so "button" can only come from this click.
			Assert.Equal(on, Engine.Clips.Contains("button"));
			Assert.True(Play.WaitFor(() => p.game.gamestate == maingame.gamestateselectcategory && p.game.boardplayarea.ready));
			foreach (bool right in new[] { true, false })
			{
				p.ChooseCategory(right ? 0 : 1);
				p.Answer(right);
				Assert.True(Play.WaitFor(() => p.game.gamestate == maingame.gamestateresult, 5));
				// A right answer plays select1 and a wrong one plays wrong; neither plays with
				// sound off.
				Assert.Equal(on, Engine.Clips.Contains(right ? "select1" : "wrong"));
				if (!right) continue;
				// The test waits until transitioncount passes 4 before the click that leaves the
				// result.
				Assert.True(Play.WaitFor(() => p.game.transitioncount > 4));
				Engine.Click(960, 540);
				Assert.True(Play.WaitFor(() => p.game.gamestate == maingame.gamestateselectcategory && p.game.boardplayarea.ready));
			}
		}
	}

	[Fact]
	public void MusicOffFadesTheMusicOutAndStopsItMusicOnStartsTheMenuMusicAgain()
	{
		using Play p = new Play();
		p.ToMainMenu();
		AudioSource music = p.game.Sound[0].GetComponent<AudioSource>();
		Assert.True(Play.WaitFor(() => music.isPlaying && music.clip.name == "menulooping" && music.volume >= 0.15f));
		ToOptions(p);

		Play.ClickLabel("MUSIC");
		// One frame after MUSIC the music is still playing at a volume between 0 and 0.15, and
		// within a second it stops at exactly 0.
		Engine.Frame();
		Assert.True(music.isPlaying && music.volume > 0 && music.volume < 0.15f);
		Assert.True(Play.WaitFor(() => !music.isPlaying, 1));
		Assert.Equal(0f, music.volume);

		Play.ClickLabel("MUSIC");
		// Turning music back on restarts menulooping and brings the volume back to at least 0.15
		// within a second.
		Assert.True(Play.WaitFor(() => Engine.Clips.Contains("menulooping"), 1));
		Assert.True(Play.WaitFor(() => music.volume >= 0.15f, 1) && music.isPlaying);
	}

	[Fact]
	public void HelpShowsItsTextInAScrollViewThatADragScrollsAndDoneReturnsToTheMainMenu()
	{
		using Play p = new Play();
		p.ToMainMenu();
		Play.ClickLabel("HELP");
		Assert.True(Play.WaitFor(() => p.game.gamestate == maingame.gamestatehelp && Play.Shows("The goal:")));
		float top = Play.Label("The goal:").rect.y;
		Engine.Drag(400, 800, 0, -100);
		// A drag 100 pixels up moves the text exactly 100 pixels up.
		Assert.Equal(top - 100, Play.Label("The goal:").rect.y);
		HashSet<string> seen = new HashSet<string>();
		// Labels are collected before each of six 400-pixel drags, since only part of the text is
		// drawn at a time.
		for (int i = 0; i < 6; i++)
		{
			Engine.Labels.ForEach(l => seen.Add(l.text));
			Engine.Drag(400, 800, 0, -400);
		}
		Assert.Contains(seen, t => t.StartsWith("To answer 10 questions and unlock the BONUS question."));
		Assert.Contains(seen, t => t.StartsWith("Once you select an answer, you have 3 seconds before it LOCKS in"));
		Assert.Contains("Experts:", seen);
		Assert.Contains("Question Packs:", seen);
		Assert.True(Play.Shows("Contact Us:"));

		DoneToMainMenu(p);
	}

	[Fact]
	public void ExitAndTheBackKeyQuitTheGame()
	{
		using Play p = new Play();
		p.ToMainMenu();
		Assert.False(Engine.QuitRequested);
		Play.ClickLabel("EXIT");
		Assert.True(Play.WaitFor(() => Engine.QuitRequested));

		p.Restart();
		p.ToMainMenu();
		Assert.False(Engine.QuitRequested);
		// Engine.Key runs two frames, after which the game must already have asked to quit.
		Engine.Key(KeyCode.Escape);
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void SoundAndMusicSavedOffKeepARestartedGameSilent()
	{
		using Play p = new Play();
		p.ToMainMenu();
		ToOptions(p);
		Play.ClickLabel("SOUND");
		Play.ClickLabel("MUSIC");

		p.Restart();
		p.ToMainMenu();
		// After the restart with both saved off, no clip starts over 8 s of menu and the music
		// source is not playing.
		Assert.Empty(Engine.Clips);
		Engine.Wait(8);
		Assert.Empty(Engine.Clips);
		Assert.False(p.game.Sound[0].GetComponent<AudioSource>().isPlaying);
		ToOptions(p);
		Assert.Empty(Engine.Clips);
		Assert.Equal(new[] { "radio_off", "radio_off", "radio_off" }, Radios());
	}
}
