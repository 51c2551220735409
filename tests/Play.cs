using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the player does, with its saved state in a folder of its own, and plays it frame by frame.
public sealed class Play : IDisposable
{
	public readonly string data;
	public maingame game;

	public Play(string folder = null)
	{
		// An existing folder starts from the state saved there; otherwise each Play gets its own
		// empty temp folder.
		data = folder ?? Directory.CreateTempSubdirectory("dumber").FullName;
		Restart();
	}

	public void Restart()
	{
		Engine.Reset();
		// This is set before maingame.Instance so that the game reads and writes its saves in this
		// folder. Restart keeps the folder, so saved state survives it.
		Application.persistentDataPath = data;
		game = maingame.Instance;
		Engine.Frame();
	}

	public void Dispose() { Engine.Reset(); }

	/// <summary>
	/// When several labels share a text, the last one drawn wins.
	/// </summary>
	public static Shown Label(string text) => Engine.Labels.FindLast(l => l.text == text);
	public static bool Shows(string text) => Label(text) != null;
	public static Shown Sprite(string name) => Engine.Sprites.FindLast(s => s.text == name);
	public static Shown Texture(string name) => Engine.Textures.FindLast(t => t.text == name);
	public static void Click(Shown s) => Engine.Click(s.rect.x + s.rect.width / 2, s.rect.y + s.rect.height / 2);

	public static void ClickDone() => Click(Engine.Textures.FindLast(t => t.text.StartsWith("done")));

	public static void ClickLabel(string text)
	{
		Shown l = Label(text);
		Assert.True(l != null, "not shown: " + text);
		Click(l);
	}

	public static bool WaitFor(Func<bool> condition, float seconds = 10)
	{
		// The limit is in game seconds, advanced by Time.deltaTime each frame, not wall time. The
		// last check makes a timeout return false.
		for (float t = 0; t < seconds && !condition(); t += Time.deltaTime) Engine.Frame();
		return condition();
	}

	/// <summary>The category board's labels in draw order: index i is row i / 2, column i % 2; 10 is the bonus.</summary>
	public static List<Shown> Board() => Engine.Labels.FindAll(l => l.rect.x + l.rect.width / 2 < 1085);

	/// <summary>PLAY from the main menu, until the category board stands.</summary>
	public void StartGame()
	{
		ClickLabel("PLAY");
		Assert.True(WaitFor(() => game.gamestate == maingame.gamestateselectcategory && game.boardplayarea.ready));
	}

	/// <summary>Chooses a category on the board, until its question stands with the experts up.</summary>
	public void ChooseCategory(int index)
	{
		Click(Board()[index]);
		Assert.True(WaitFor(() => game.gamestate == maingame.gamestatequestion && game.helpersstate[0] != 1 && Shows(game.answerstr[0])));
	}

	/// <summary>Clicks the right or a wrong answer.</summary>
	public void Answer(bool right)
	{
		// A wrong answer is the next index, wrapping at menuentries[2]: with the right answer at 3
		// and 4 entries, it clicks 0.
		int i = right ? game.correctanswerind : (game.correctanswerind + 1) % game.menuentries[2];
		ClickLabel(game.answerstr[i]);
	}

	/// <summary>From the intro to the main menu, skipping the fades and the doors.</summary>
	public void ToMainMenu()
	{
		Engine.Click(960, 540);
		// The next two clicks are sent only once the splash stands with no fade running.
		Assert.True(WaitFor(() => game.gamestate == maingame.gamestatesplash && game.fadeactive == 0));
		Engine.Click(960, 540);
		Engine.Click(960, 540);
		Assert.True(WaitFor(() => game.boardmainmenu.ready && Shows("PLAY")));
	}
}
