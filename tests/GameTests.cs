/*
 * Tests of a whole game through Play: the category board, the answer lock, panic and confirm, the
 * bonus and name entry, the high-score table, the question set and saved options. Many WaitFor
 * calls pass a short time limit, so these tests also pin how long the game's animations and delays
 * may take.
 */
using UnityEngine;
using Xunit;

public class GameTests
{
	/// <summary>
	/// Locked holds once the game has reached the result state.
	/// </summary>
	static bool Locked(maingame g) => g.gamestate == maingame.gamestateresult;

	[Fact]
	public void ARightAnswerDimsItsCategoryAndAWrongOneEndsTheGame()
	{
		using Play p = new Play();
		p.ToMainMenu();
		Play.ClickLabel("PLAY");
		Assert.True(Play.WaitFor(() => Play.Sprite("button_category_edge_0") != null, 0.5f));
		Assert.True(Play.WaitFor(() => p.game.gamestate == maingame.gamestateselectcategory && p.game.boardplayarea.ready));
		Assert.NotNull(Play.Sprite("selectcategorybutton_lit"));
		// The board has 11 labels: 10 categories and the bonus, which shows "?????" while locked.
		Assert.Equal(11, Play.Board().Count);
		Assert.Equal("?????", Play.Board()[10].text);
		for (int i = 1; i <= 5; i++) Assert.NotNull(Play.Sprite("brain" + i));

		p.ChooseCategory(0);
		Assert.True(Play.Shows(p.game.questionstr));
		// A first-row question shows answerlevelcount[1] answers; the bonus, at level 0, shows
		// answerlevelcount[0].
		Assert.Equal(p.game.answerlevelcount[1], p.game.menuentries[2]);
		for (int i = 0; i < p.game.menuentries[2]; i++) Assert.True(Play.Shows(p.game.answerstr[i]));

		p.Answer(true);
		Engine.Wait(0.5f);
		Assert.NotNull(Play.Texture("bubble_word"));
		Assert.NotNull(Play.Texture("buzz_panic"));
		// Time after the click: 0.5 + 2.3 = 2.8 s with no lock yet, and WaitFor's 0.4 s requires
		// the lock by 3.2 s.
		Engine.Wait(2.3f);
		Assert.False(Locked(p.game));
		Assert.True(Play.WaitFor(() => Locked(p.game), 0.4f));
		Assert.True(Play.WaitFor(() => Play.Sprite("answer_correct") != null, 1.5f));
		Assert.NotNull(Play.Sprite("confetti2d(Clone)"));
		Assert.True(Play.WaitFor(() => p.game.gamestate == maingame.gamestateselectcategory, 10));
		// The answered category is dimmed, and clicking it for a second leaves the board up.
		Assert.True(Play.Board()[0].alpha < 1);
		Play.Click(Play.Board()[0]);
		Engine.Wait(1);
		Assert.Equal(maingame.gamestateselectcategory, p.game.gamestate);

		p.ChooseCategory(1);
		p.Answer(false);
		Assert.True(Play.WaitFor(() => Play.Sprite("answer_wrong") != null, 6));
		Assert.True(Play.WaitFor(() => Play.Shows("You answered 1 question correctly !"), 10));
	}

	[Fact]
	public void PanicTakesTheAnswerBackAndConfirmAnswersWaitsForConfirm()
	{
		using Play p = new Play();
		p.ToMainMenu();
		p.StartGame();
		p.ChooseCategory(0);
		// After a wrong answer, panic must return the game to the question within a second,
		// nothing locks over the next 4 s, and the right answer is still active (1).
		p.Answer(false);
		Engine.Wait(1);
		Assert.Null(Play.Texture("buzz_confirm"));
		Play.Click(Play.Texture("buzz_panic"));
		Assert.True(Play.WaitFor(() => p.game.gamestate == maingame.gamestatequestion, 1));
		Engine.Wait(4);
		Assert.Equal(maingame.gamestatequestion, p.game.gamestate);
		Assert.Equal(1, p.game.answersactive[p.game.correctanswerind]);

		p.Restart();
		p.ToMainMenu();
		Play.ClickLabel("OPTIONS");
		Assert.True(Play.WaitFor(() => Play.Shows("CONFIRM ANSWERS")));
		// This click turns confirm answers on, which the options write to the save and keep
		// through the later StartGame.
		Play.ClickLabel("CONFIRM ANSWERS");
		Play.ClickDone();
		Assert.True(Play.WaitFor(() => Play.Shows("PLAY")));
		p.StartGame();
		p.ChooseCategory(0);
		p.Answer(true);
		// With confirm on, the game is still waiting in the result transition after 6 s, with
		// panic still offered, until buzz_confirm is clicked.
		Engine.Wait(6);
		Assert.Equal(maingame.gamestatetransitionresultin, p.game.gamestate);
		Assert.NotNull(Play.Texture("buzz_panic"));
		Play.Click(Play.Texture("buzz_confirm"));
		Assert.True(Play.WaitFor(() => Play.Sprite("answer_correct") != null, 3));
	}

	[Fact]
	public void TenRightAnswersOpenTheBonusAndItsRightAnswerMakesAKnowItAllWhoEntersHisName()
	{
		using Play p = new Play();
		p.ToMainMenu();
		p.StartGame();
		for (int i = 0; i < 10; i++)
		{
			// The bonus cell must not open before ten right answers.
			Play.Click(Play.Board()[10]);
			Engine.Wait(0.5f);
			Assert.Equal(maingame.gamestateselectcategory, p.game.gamestate);
			p.ChooseCategory(i);
			p.Answer(true);
			Assert.True(Play.WaitFor(() => p.game.gamestate == maingame.gamestateselectcategory && p.game.boardplayarea.ready, 15));
		}
		// Once unlocked, the bonus label shows the name of category gamecategories[5, 0].
		Assert.Equal(p.game.categories[p.game.gamecategories[5, 0]], Play.Board()[10].text);
		p.ChooseCategory(10);
		// No lifeline panels are drawn for the bonus question.
		Assert.Null(Play.Sprite("lifelinescreen"));
		Assert.Equal(p.game.answerlevelcount[0], p.game.menuentries[2]);
		p.Answer(true);
		Assert.True(Play.WaitFor(() => Play.Shows("You answered 11 questions correctly !"), 15));
		Assert.NotNull(Play.Sprite("knowitall_lit"));
		Assert.True(Play.WaitFor(() => Engine.Clips.Contains("winner"), 1));

		Assert.True(Play.Shows("Enter Your Name"));
		// The field is clicked first so it has the focus that typed text goes to.
		Play.Click(Engine.Fields[0]);
		Engine.Type("Ada");
		Assert.Equal("Ada", Engine.Fields[0].text);
		Play.ClickDone();
		Assert.True(Play.WaitFor(() => Play.Shows("PLAY") && p.game.boardmainmenu.ready));
		p.Restart();
		// After the restart reloads the save, slot 0 holds the entered name, 11 and the category
		// "General".
		Assert.Equal(("Ada", 11, "General"), (p.game.hs.name[0], p.game.hs.score[0], p.game.hs.cat[0]));
	}

	[Fact]
	public void BrainiacsShowsTheTableScrolledByDragging()
	{
		using Play p = new Play();
		// Every slot is filled with scores 11, 11, 11, 10, 10, 10 and so on, from 11 - i / 3.
		for (int i = 0; i < maingame.maxhs; i++) (p.game.hs.name[i], p.game.hs.cat[i], p.game.hs.score[i]) = ("Player" + i, "Music", 11 - i / 3);
		p.ToMainMenu();
		Play.ClickLabel("BRAINIACS");
		Assert.True(Play.WaitFor(() => Play.Shows("Most Recent Winner: Player0")));
		Assert.Null(Play.Label("Player0"));
		Shown second = Play.Label("Player1");
		Assert.True(Play.Shows("2") && Play.Shows("Music") && Play.Shows("11"));
		// The table starts scrolled to the top, so Player24 is not drawn until after the drags.
		Assert.Null(Play.Label("Player24"));
		// Two drags each move the mouse 380 pixels up from y 840, scrolling the table toward its
		// end.
		Engine.Drag(second.rect.x, 840, 0, -380);
		Engine.Drag(second.rect.x, 840, 0, -380);
		Assert.True(Play.Label("Player1") == null || Play.Label("Player1").rect.y < second.rect.y);
		Assert.NotNull(Play.Label("Player24"));
		Play.ClickDone();
		Assert.True(Play.WaitFor(() => Play.Shows("PLAY") && p.game.boardmainmenu.ready));
	}

	[Fact]
	public void ANewScoreLandsAboveEqualScoresAndPushesTheLastOut()
	{
		using Play p = new Play();
		// 25 scores; a new game scoring 1 must land at index 3, above P3's equal 1, shift the rest
		// down one and push P24 out, leaving P23 last.
		int[] table = { 5, 5, 3, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
		for (int i = 0; i < maingame.maxhs; i++) (p.game.hs.name[i], p.game.hs.score[i]) = ("P" + i, table[i]);
		OneRightThenWrong(p);
		Assert.True(Play.Shows("Enter Your Name"));
		Assert.Equal(new[] { "P0", "P1", "P2", "No Name", "P3" }, p.game.hs.name[..5]);
		Assert.Equal("P23", p.game.hs.name[24]);
		Assert.Equal(1, p.game.hs.stats[1]);

		p.Restart();
		// With every score at 2, a score of 1 enters no slot and no name is asked for.
		for (int i = 0; i < maingame.maxhs; i++) p.game.hs.score[i] = 2;
		OneRightThenWrong(p);
		Assert.False(Play.Shows("Enter Your Name"));
	}

	static void OneRightThenWrong(Play p)
	{
		p.ToMainMenu();
		p.StartGame();
		p.ChooseCategory(0);
		p.Answer(true);
		Assert.True(Play.WaitFor(() => p.game.gamestate == maingame.gamestateselectcategory && p.game.boardplayarea.ready, 15));
		p.ChooseCategory(1);
		p.Answer(false);
		Assert.True(Play.WaitFor(() => Play.Shows("You answered 1 question correctly !"), 15));
	}

	[Fact]
	public void TheQuestionSetHasFiveCategoriesAColumnTwoARowAndEachRowsLevel()
	{
		using Play p = new Play();
		for (int seed = 0; seed < 5; seed++)
		{
			// Each seed is set before Restart and StartGame, so each pass checks a different
			// question set.
			UnityEngine.Random.InitState(seed);
			p.Restart();
			p.ToMainMenu();
			p.StartGame();
			maingame g = p.game;
			for (int row = 0; row < 5; row++)
			{
				Assert.NotEqual(g.gamecategories[row, 0], g.gamecategories[row, 1]);
				for (int col = 0; col < 2; col++)
				{
					// No category repeats within a column across the rows above.
					for (int other = 0; other < row; other++) Assert.NotEqual(g.gamecategories[other, col], g.gamecategories[row, col]);
					Assert.Equal(row + 1, g.level[g.gamequestions[row, col]]);
					Assert.Equal(g.gamecategories[row, col], g.category[g.gamequestions[row, col]]);
				}
			}
			// The bonus question, gamequestions[5, 0], is at level 0 in its own category.
			Assert.Equal(0, g.level[g.gamequestions[5, 0]]);
			Assert.Equal(g.gamecategories[5, 0], g.category[g.gamequestions[5, 0]]);
		}
	}

	[Fact]
	public void OptionsAndTheLastPackSurviveARestart()
	{
		using Play p = new Play();
		// OwnedDB is set to 1 before the menus are drawn; the test then expects choosing Retro TV
		// to make currentdatabase 1.
		p.game.hs.OwnedDB = 1;
		p.ToMainMenu();
		Play.ClickLabel("OPTIONS");
		Assert.True(Play.WaitFor(() => Play.Shows("SOUND")));
		Play.ClickLabel("SOUND");
		Play.ClickDone();
		Assert.True(Play.WaitFor(() => Play.Shows("PACKS")));
		Play.ClickLabel("PACKS");
		Assert.True(Play.WaitFor(() => Play.Shows("Select Pack")));
		Play.ClickLabel("Retro TV");
		Assert.True(Play.WaitFor(() => p.game.currentdatabase == 1 && p.game.gamestate == maingame.gamestateselectdb));

		p.Restart();
		// The save is written into Play's own data folder, so the restart reads it back.
		Assert.True(File.Exists(Path.Combine(p.data, "highscores.dat")));
		Assert.False(p.game.hs.soundflag);
		p.ToMainMenu();
		Assert.True(Play.Shows("Retro TV"));
		Assert.False(Play.Shows("General"));
	}
}
