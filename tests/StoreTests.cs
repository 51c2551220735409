/*
 * Drives the PACKS and STORE screens from the main menu through the Play and Engine helpers. The
 * tests check which packs show as owned, what Cancel and Buy Now do, how a chosen pack feeds the
 * next game's board, and how a promo code reaches a tracker run as its own process. Ownership is
 * the bit mask hs.OwnedDB, read in storedatabasename order: Retro TV is bit 1, Music 2 and Movies
 * 8. An owned pack is dimmed to alpha 0.2 in the STORE. In PACKS the dimming is reversed.
 */
using System.Diagnostics;
using UnityEngine;
using Xunit;

// Question packs: PACKS, the STORE, Buy Now through Google Play, and promo codes through the tracker.
// Billing's paid products outlive a test: only Movies is ever marked paid, and entering the STORE may make it owned.
public class StoreTests
{
	const string Packs = "Packs Available To Download";

	/// <summary>
	/// Clicks a label and waits until the given text appears, so the next step acts on the opened
	/// screen.
	/// </summary>
	static void Open(string entry, string shows)
	{
		Play.ClickLabel(entry);
		Assert.True(Play.WaitFor(() => Play.Shows(shows)));
	}

	[Fact]
	public void PacksWithNoPackBoughtSaysSoAndDoneClosesIt()
	{
		using Play p = new Play();
		p.ToMainMenu();
		Open("PACKS", "Question Packs");
		Assert.True(Play.Shows("You haven't downloaded any Question Packs yet, you can do that from the STORE."));
		Play.ClickDone();
		Engine.Frame();
		Assert.False(Play.Shows("Question Packs"));
		Assert.Equal(maingame.gamestatemainmenu, p.game.gamestate);
	}

	[Fact]
	public void StoreOffersThePacksAndBuyNowLeavesAnUnpaidPackUnbought()
	{
		using Play p = new Play();
		p.ToMainMenu();
		// Bit 1 owns Retro TV, so the store dims it and a click on it only plays the buzzer.
		p.game.hs.OwnedDB = 1;
		Open("STORE", Packs);
		foreach (string pack in new[] { "Retro TV", "Music", "General 2", "Movies" }) Assert.True(Play.Shows(pack), pack);
		Assert.True(Play.Texture("entercode") != null && Engine.Textures.Exists(t => t.text.StartsWith("done")));
		Assert.Equal(0.2f, Play.Label("Retro TV").alpha);
		Assert.Equal(1f, Play.Label("Music").alpha);

		Play.ClickLabel("Retro TV");
		Assert.Contains("buzzer", Engine.Clips);
		Assert.True(Play.Shows(Packs));

		Open("Music", "Price: $0.99");
		// Index 1 is Music's description, and the pack list is no longer shown.
		Assert.True(Play.Shows(p.game.storedatabasedesc[1]) && !Play.Shows(Packs));
		Play.Click(Play.Texture("button_cancel"));
		Open("Music", "Price: $0.99");
		Play.Click(Play.Texture("button_buynow"));
		Assert.True(Play.WaitFor(() => Play.Shows(Packs)));
		// Music was never marked paid, so its bit 2 stays clear and it stays bright.
		Assert.Equal(0, p.game.hs.OwnedDB & 2);
		Assert.Equal(1f, Play.Label("Music").alpha);
	}

	[Fact]
	public void BuyNowOnAPaidPackMakesItOwnedSavedAndAnnounced()
	{
		using Play p = new Play();
		p.ToMainMenu();
		Open("STORE", Packs);
		// Cleared after entering the STORE, because entering may have set Movies as owned.
		p.game.hs.OwnedDB = 0;
		Open("Movies", "Price: $0.99");
		// Index 3 is Movies, marked paid before Buy Now is pressed.
		Prime31.GoogleIAB.markPaidForTest(p.game.storedatabaseid[3]);
		Play.Click(Play.Texture("button_buynow"));
		Assert.True(Play.WaitFor(() => Play.Shows(Packs)));
		Assert.Equal(0.2f, Play.Label("Movies").alpha);

		Play.ClickDone();
		Assert.True(Play.WaitFor(() => Play.Shows("Your Purchase")));
		Assert.True(Play.Shows("The Question Pack 'Movies' you purchased is now ready to play."));
		p.Restart();
		// Restart reloads the saved state, so 8 (Movies' bit alone) proves the purchase was
		// stored.
		Assert.Equal(8, p.game.hs.OwnedDB);
	}

	[Fact]
	public void PacksWithAPackBoughtLoadsTheChosenPackForTheNextGame()
	{
		using Play p = new Play();
		p.ToMainMenu();
		p.game.hs.OwnedDB = 1;
		Open("PACKS", "Select Pack");
		// In PACKS an unowned pack is dimmed. Music's bit is clear, so clicking it buzzes and
		// loads nothing.
		Assert.Equal(0.2f, Play.Label("Music").alpha);
		Play.ClickLabel("Music");
		Assert.Contains("buzzer", Engine.Clips);
		Assert.False(Play.Shows("Loading Question Pack..."));

		Play.ClickLabel("Retro TV");
		Assert.True(Play.Shows("Loading Question Pack..."));
		Assert.True(Play.WaitFor(() => Play.Texture("thing_0") != null && !Play.Shows("Loading Question Pack...")));
		Play.ClickDone();
		Assert.True(Play.WaitFor(() => Play.Shows("PLAY")));
		// The chosen pack's name is shown on the main menu below EXIT.
		Assert.Contains(Engine.Labels, l => l.text == "Retro TV" && l.rect.y > Play.Label("EXIT").rect.yMax);

		p.StartGame();
		string[] retro = { "Sitcoms", "Cartoons", "Game Shows", "Westerns", "Sci-Fi TV", "Theme Songs", "Detectives", "Kids TV", "Variety Shows", "Catchphrases" };
		// The first ten board labels must all be categories from the Retro TV pack.
		Assert.All(Play.Board().GetRange(0, 10), l => Assert.Contains(l.text, retro));
	}

	[Fact]
	public void PromoCodeGoesToTheTrackerWhichRefusesIt()
	{
		// Swaps tests/bin for stubs/Tracker/bin in the test's own output path to locate the
		// tracker build.
		string dll = AppContext.BaseDirectory.Replace(Path.Combine("tests", "bin"), Path.Combine("stubs", "Tracker", "bin")) + "Tracker.dll";
		Process tracker = Process.Start(new ProcessStartInfo("dotnet", dll) { RedirectStandardOutput = true });
		try
		{
			tracker.StandardOutput.ReadLine();	// listening
			using Play p = new Play();
			p.ToMainMenu();
			Open("STORE", Packs);
			Play.Click(Play.Texture("entercode"));
			Engine.Frame();
			// The code entry screen has five input fields. The expected tracker line therefore
			// joins five copies of AB12.
			Assert.Equal(5, Engine.Fields.Count);
			Assert.True(Play.Texture("submit") != null);
			Play.Click(Play.Texture("cancel"));
			Engine.Frame();
			Assert.True(Play.Shows(Packs));

			Play.Click(Play.Texture("entercode"));
			Engine.Frame();
			foreach (Shown field in Engine.Fields.ToArray())
			{
				Play.Click(field);
				Engine.Type("AB12");
			}
			Play.Click(Play.Texture("submit"));
			Assert.True(Play.WaitFor(() => Play.Shows("PLAY")));
			// the tracker answers in real time
			Assert.True(Play.WaitFor(() => { Thread.Sleep(10); return Play.Shows("Bad Code"); }, 30));
			Assert.Equal("action=800 code=AB12AB12AB12AB12AB12", tracker.StandardOutput.ReadLine());
		}
		finally
		{
			// Runs even when an assertion fails. Waiting for exit ensures the process is gone
			// before the next test.
			tracker.Kill();
			tracker.WaitForExit();
		}
	}

	[Fact]
	public void StoreOpensThePackOfTheRowClickedInTheList()
	{
		using Play p = new Play();
		p.ToMainMenu();
		Open("STORE", Packs);
		p.game.hs.OwnedDB = 0;
		// the four packs fit: a drag neither scrolls the list nor opens a pack
		Shown music = Play.Label("Music");
		Engine.Drag(music.rect.x, music.rect.y, 0, -100);
		Engine.Frame();
		Assert.True(Play.Shows(Packs));
		Assert.Equal(music.rect.y, Play.Label("Music").rect.y);

		List<Shown> rows = Engine.Textures.FindAll(t => t.text == "button_answer_base");
		for (int i = 0; i < 4; i++)
		{
			// The click lands 10 below the button, yet row i must still open pack i, whose name is
			// then the first label.
			Engine.Click(rows[i].rect.x + 10, rows[i].rect.yMax + 10);	// in the gap below the button
			Engine.Frame();
			Assert.True(Play.Shows("Price: $0.99"), p.game.storedatabasename[i]);
			Assert.Equal(p.game.storedatabasename[i], Engine.Labels[0].text);
			Play.Click(Play.Texture("button_cancel"));
			Engine.Frame();
		}
		// A click 40 below the last row hits no pack, so the list stays open.
		Engine.Click(rows[3].rect.x + 10, rows[3].rect.yMax + 40);	// below the last pack, still in the list
		Engine.Frame();
		Assert.True(Play.Shows(Packs));
	}

	[Fact]
	public void PackIsOwnedByItsOwnBitOnly()
	{
		using Play p = new Play();
		p.ToMainMenu();
		p.game.hs.OwnedDB = 2 | 8;
		Open("STORE", Packs);
		// With mask 2|8, Music and Movies are owned, so the STORE dims exactly those two.
		Assert.Equal(new[] { 1f, 0.2f, 1f, 0.2f }, p.game.storedatabasename.Select(n => Play.Label(n).alpha));
		Play.ClickDone();
		Assert.True(Play.WaitFor(() => p.game.boardmainmenu.ready));

		Open("PACKS", "Select Pack");
		// Dragging up 106 scrolls the list so that Movies can be read and clicked.
		Engine.Drag(400, 600, 0, -106);	// Movies is below the packs board's view
		Engine.Frame();
		Assert.Equal(new[] { 0.2f, 1f, 0.2f, 1f }, p.game.storedatabasename.Select(n => Play.Label(n).alpha));
		Play.ClickLabel("Movies");
		Assert.True(Play.Shows("Loading Question Pack..."));
	}
}
