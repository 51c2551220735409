/*
 * Walks a new player from the touch-to-start intro, through the splash screen, to the main menu.
 * At each click it checks the game state, the texts, the sound clips and the door animation.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void NewPlayerGoesFromTheIntroThroughTheSplashToTheMainMenu()
	{
		using Play p = new Play();
		Assert.True(Play.Shows("Touch screen to Start"));

		Engine.Click(960, 540);
		Assert.True(Play.WaitFor(() => Play.Sprite("door1") != null));
		Engine.Click(960, 540);
		Engine.Frame();
		Assert.Equal(maingame.gamestatesplash, p.game.gamestate);
		Assert.True(Play.Shows("Version 1.0"));
		Assert.True(Play.Shows("Copyright (c) 2015 by Example Studio Ltd."));

		Engine.Click(960, 540);
		Engine.Frame();
		Assert.Contains("introtheme", Engine.Clips);
		// The door's x is read before and one second after the click, so a smaller x shows the
		// door sliding left.
		float closed = Play.Sprite("door3").rect.x;
		Engine.Wait(1);
		Assert.True(Play.Sprite("door3").rect.x < closed);
		Engine.Click(960, 540);
		Assert.True(Play.WaitFor(() => p.game.boardmainmenu.ready));
		foreach (string entry in new[] { "PLAY", "PACKS", "STORE", "BRAINIACS", "OPTIONS", "HELP", "EXIT", "General" })
			Assert.True(Play.Shows(entry), entry);
		// The PLAY entry must end left of the host's torso texture.
		Assert.True(Play.Label("PLAY").rect.xMax < Play.Texture("host_torso").rect.x);

		Assert.True(Play.WaitFor(() => Play.Shows("Let's play"), 4));
		Assert.True(Play.Shows("Are you Dumber Than..."));
		// By now "General" is shown twice, which is one more than the menu check at the loop
		// required.
		Assert.Equal(2, Engine.Labels.FindAll(l => l.text == "General").Count);
		Assert.True(Play.WaitFor(() => Engine.Clips.Contains("menulooping"), 5));
	}
}
