/*
 * Tests of the experts' lifelines. Each test starts a seeded game through Play, picks a category
 * that an expert is or is not "Expert In", opens that expert's panel, uses remove, hint or swap,
 * closes it with done and checks the question screen that follows. The helpers are meant to run in
 * order: Question waits through Up until the question and every active expert stand, Open waits
 * for the helpers state, and Done waits for the question again. Dimmed treats an answer label
 * drawn with alpha below 1 as a removed answer.
 */
using UnityEngine;
using Xunit;

public class ExpertTests
{
	// Starts a game (repeatably) and chooses a category on the board from row minRow on: one that an expert is
	// "Expert In" when own, else one no expert is. Returns that expert (0 when not own); the experts stand up.
	static int Question(Play p, bool own, int minRow = 0, int seed = 24)
	{
		// Seeding before ToMainMenu makes the board and the experts repeat for the same seed, so
		// the category search below lands on the same cell on every run.
		UnityEngine.Random.InitState(seed);
		p.ToMainMenu();
		p.StartGame();
		// experts holds, for each standing expert slot, the name of the category that expert is
		// "Expert In", so it can be compared with the board labels' text.
		string[] experts = Array.ConvertAll(p.game.currenthelpers, h => p.game.categories[h]);
		List<Shown> board = Play.Board();
		// Board index i is row i / 2, so starting at 2 * minRow skips earlier rows and the range
		// stops before the bonus at 10; with minRow 1 this is Range(2, 8), indices 2 to 9. First
		// throws if no cell matches.
		int b = Enumerable.Range(2 * minRow, 10 - 2 * minRow).First(i => experts.Contains(board[i].text) == own);
		p.ChooseCategory(b);
		Assert.True(Up(p));
		// The slot found here is later passed to Open as the panel index.
		return own ? Array.IndexOf(experts, board[b].text) : 0;
	}

	/// <summary>
	/// Up holds once the question state is reached, the helpers board has stopped, and each of the
	/// three slots is either inactive (0) or in state 2.
	/// </summary>
	static bool Up(Play p) => Play.WaitFor(() => p.game.gamestate == maingame.gamestatequestion && p.game.boardhelpers.ready
		&& Enumerable.Range(0, 3).All(i => p.game.helpersactive[i] == 0 || p.game.helpersstate[i] == 2));

	/// <summary>
	/// Panels are sorted by x, so index 0 is the leftmost; a used expert's panel drops out, which
	/// shrinks the count.
	/// </summary>
	static List<Shown> Panels() => Engine.Sprites.FindAll(s => s.text == "lifelinescreen").OrderBy(s => s.rect.x).ToList();

	static void Open(Play p, int panel)
	{
		Play.Click(Panels()[panel]);
		Assert.True(Play.WaitFor(() => p.game.gamestate == maingame.gamestatehelpers && p.game.boardhelpers.ready));
	}

	static void Done(Play p)
	{
		Play.ClickDone();
		Assert.True(Up(p));
		// The panel's "Expert In" line must be gone after done, so a later Shows cannot match text
		// left from the panel.
		Assert.False(Play.Shows("Expert In: " + p.game.categories[p.game.currenthelpers[p.game.currenthelper]]));
	}

	/// <summary>
	/// Only the first menuentries[2] answers are looked at, the number of answers the current
	/// question has.
	/// </summary>
	static List<int> Dimmed(Play p) => Enumerable.Range(0, p.game.menuentries[2]).Where(i => Play.Label(p.game.answerstr[i]).alpha < 1).ToList();

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void RemoveDimsWrongAnswersThatCannotBeChosen(bool own)
	{
		using Play p = new Play();
		// minRow 1 keeps the first row out, where remove in the expert's own category takes only
		// one answer (see RemoveNeverTakesTheRightAnswer).
		int e = Question(p, own, 1);
		Open(p, e);
		Play.Click(Play.Texture("lifeline_remove"));
		// One more frame lets the expert's line be drawn, since each Frame rebuilds Engine.Labels.
		Engine.Frame();
		Assert.True(Play.Shows(own ? "This is my favorite category, let me remove 2 wrong answers for you." : "I've removed an answer that I'm sure is not correct"));
		Done(p);
		List<int> dim = Dimmed(p);
		Assert.Equal(own ? 2 : 1, dim.Count);
		Assert.DoesNotContain(p.game.correctanswerind, dim);
		// Clicking a dimmed answer and waiting a second must leave the game on the question, so a
		// removed answer cannot be chosen.
		Play.ClickLabel(p.game.answerstr[dim[0]]);
		Engine.Wait(1);
		Assert.Equal(maingame.gamestatequestion, p.game.gamestate);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void HintNamesAnAnswerAndHighlightsIt(bool own)
	{
		using Play p = new Play();
		int e = Question(p, own);
		Open(p, e);
		Play.Click(Play.Texture("lifeline_hint"));
		Engine.Frame();
		// helperpercent is indexed by row, plus 5 in the expert's own category: currentquestion 3
		// in the own category gives row 1 and index 6.
		int sure = p.game.helperpercent[p.game.currentquestion / 2 + (own ? 5 : 0)];
		Assert.True(Play.Shows(sure == 100 ? "I'm sure my answer is correct!" : "I'm " + sure + "% sure of my answer."));
		Shown it = Play.Label("I think it's");
		string named = Engine.Labels[Engine.Labels.IndexOf(it) + 1].text.Trim();
		Done(p);
		Shown hl = Play.Sprite("button_answer_edge_5"), a = Play.Label(named);
		// The highlight sprite's vertical span must hold the middle of the named answer's label.
		Assert.InRange(a.rect.y + a.rect.height / 2, hl.rect.yMin, hl.rect.yMax);
		// Only a 100% hint is checked against the right answer; a lower one may name another.
		if (sure == 100) Assert.Equal(p.game.answerstr[p.game.correctanswerind], named);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void SwapGivesANewQuestionOfTheCategoryAndLevel(bool own)
	{
		using Play p = new Play();
		int e = Question(p, own, 1);
		// row and old are read before the swap changes the question.
		int row = p.game.currentquestion / 2, old = p.game.questionid;
		Open(p, e);
		Play.Click(Play.Texture("lifeline_swap"));
		Engine.Frame();
		int q = p.game.questionid;
		Assert.NotEqual(old, q);
		Assert.Equal(p.game.gamecategories[row, p.game.currentquestion % 2], p.game.category[q]);
		// Rows hold level row + 1 (see GameTests), so outside the expert's category the swap keeps
		// the row's level, and in it the new question is one level lower.
		Assert.Equal(own ? row : row + 1, p.game.level[q]);
		// The new question must be none of the 10 by 11 entries of lastquestions.
		for (int g = 0; g < 10; g++)
			for (int i = 0; i < 11; i++) Assert.NotEqual(q, p.game.lastquestions[g, i]);
		Done(p);
		Assert.True(Play.Shows(p.game.question[q]));
	}

	[Fact]
	public void DoneClosesTheBoardAndTheQuestionGoesOn()
	{
		using Play p = new Play();
		Question(p, false);
		// h is the expert in slot 1, the middle panel opened next.
		int h = p.game.currenthelpers[1], row = p.game.currentquestion / 2;
		Open(p, 1);
		foreach (string t in new[] { "Name: " + p.game.helpername[h], "Expert In: " + p.game.categories[h], p.game.helperbio[h],
			"Question Category: " + p.game.categories[p.game.gamecategories[row, p.game.currentquestion % 2]] })
			Assert.True(Play.Shows(t), t);
		Assert.NotNull(Play.Texture("lifeline_" + h));
		foreach (string t in new[] { "lifeline_remove", "lifeline_hint", "lifeline_swap" }) Assert.Equal(1, Play.Texture(t).alpha);
		Done(p);
		// Closing with done and nothing used keeps all three panels and dims no answer.
		Assert.Equal(3, Panels().Count);
		Assert.Empty(Dimmed(p));
		p.Answer(true);
		Assert.True(Play.WaitFor(() => p.game.gamestate != maingame.gamestatequestion));
		Assert.Equal(p.game.correctanswerind, p.game.chosenanswerind);
	}

	[Fact]
	public void RemoveNeverTakesTheRightAnswer()
	{
		// several games, the expert's own category: two go from the second row on (with 3 or 4 answers), one in the first
		for (int seed = 1; seed <= 6; seed++)
		{
			using Play p = new Play();
			// seed % 2 starts odd seeds' search at row 1; even seeds may pick row 0, and the count
			// below follows the row actually chosen.
			int e = Question(p, true, seed % 2, seed);
			Open(p, e);
			Play.Click(Play.Texture("lifeline_remove"));
			Done(p);
			List<int> dim = Dimmed(p);
			// A first-row question loses one answer, any later row two.
			Assert.Equal(p.game.currentquestion / 2 == 0 ? 1 : 2, dim.Count);
			Assert.DoesNotContain(p.game.correctanswerind, dim);
		}
	}

	[Fact]
	public void WhatIsUsedCannotBeUsedAgain()
	{
		using Play p = new Play();
		Question(p, false);
		// The first panel's place is kept to click it once it is gone.
		Shown first = Panels()[0];
		Open(p, 0);
		Play.Click(Play.Texture("lifeline_hint"));
		Engine.Frame();
		// After hint, the remove lifeline is no longer drawn on that panel.
		Assert.Null(Play.Texture("lifeline_remove"));
		Done(p);
		Assert.Equal(2, Panels().Count);
		// Clicking where the used panel was must leave the game on the question.
		Play.Click(first);
		Engine.Wait(1);
		Assert.Equal(maingame.gamestatequestion, p.game.gamestate);

		p.Answer(true);
		Assert.True(Play.WaitFor(() => p.game.gamestate == maingame.gamestateresult));
		Engine.Click(960, 540);
		Assert.True(Play.WaitFor(() => p.game.gamestate == maingame.gamestateselectcategory && p.game.boardplayarea.ready));
		// The first fully opaque board cell is one not yet answered, since answered categories are
		// dimmed.
		p.ChooseCategory(Play.Board().FindIndex(l => l.alpha == 1));
		Assert.True(Up(p));
		Assert.Equal(2, Panels().Count);
		Open(p, 1); // the third expert, now the second panel
		// Hint, already used, is dimmed on the remaining expert; clicking it shows no hint while
		// swap is still offered.
		Assert.True(Play.Texture("lifeline_hint").alpha < 1);
		Play.Click(Play.Texture("lifeline_hint"));
		Engine.Frame();
		Assert.False(Play.Shows("I think it's"));
		Assert.NotNull(Play.Texture("lifeline_swap"));
	}
}
