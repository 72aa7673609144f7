/*
 * Drives whole levels through the menu and checks the board's life cycle: sliding in while holding
 * input, fitting the screen, restarting, leaving for the main menu, and finishing into the next
 * level or back to the menu. Every test starts from the fresh engine and state that the Game base
 * sets up, and reaches the board by taps and frame steps as a player would.
 */
using UnityEngine;
using Xunit;

public class BoardTests : Game
{
	/// <summary>
	/// Shared by most tests here; the assertions after a restart show that its yellow piece starts
	/// on cell (0, 0).
	/// </summary>
	static readonly Level board = new Level { Pieces = "Y", Tiles = ".y/ / / / / / /.......y" };

	[Fact]
	public void LevelSlidesInHoldingInputCountsAndColoursFinishesAndTitlesItself()
	{
		// Registered under "4" so that tapping level 4 of the yellow set loads it, which the title
		// "Yellow - 4" at the end relies on.
		Scenes.Add("4", board);
		Menu();
		Set("Yellow");
		// Right after this tap the board is still sliding in: the border collider is off and the
		// swipe made now is not applied, so the piece stays at (0, 0).
		Player.Tap("4");
		GameObject border = GameObject.FindGameObjectWithTag("Border");
		Assert.False(border.GetComponent<BoxCollider2D>().enabled);
		Player.Swipe(Vector2.right);
		Assert.Equal(At(0, 0), Cell("Yellow"));
		// By these checks the slide has ended, with the root resting at (0, 1, 0) and the border
		// collider enabled again.
		Assert.Equal(new Vector3(0, 1, 0), Root().transform.position);
		Assert.True(border.GetComponent<BoxCollider2D>().enabled);
		Assert.Equal(2, StaticVars.colorCount);
		Assert.Equal(Scenes.yellow.r, GameObject.FindGameObjectWithTag("YellowFinish").renderer.material.color.r);
		Assert.Equal("Yellow - 4", GameObject.FindGameObjectWithTag("LevelDescription").GetComponent<TextMesh>().text);
	}

	[Fact]
	public void SetScalePlacesAndScalesTheBoardForTheScreenAspect()
	{
		// Each screen pairs with the expected board height and scale increase at the same index;
		// for example, 800 by 1280 expects boardFieldPosy 1.7 and a scale of 1.25, while 768 by
		// 1024 expects 1 and an unchanged scale of 1.
		int[][] screens = { new[] { 800, 1280 }, new[] { 768, 1280 }, new[] { 720, 1280 }, new[] { 600, 1280 }, new[] { 768, 1024 } };
		float[] boardY = { 1.7f, 1.531f, 1f, 1.02f, 1f };
		float[] added = { 0.25f, 0.2f, 0.125f, -0.0625f, 0f };
		for (int i = 0; i < screens.Length; i++)
		{
			// Fresh resets the engine and the static state, so each screen size is set up from
			// scratch and not on top of the previous iteration's board.
			Fresh();
			EngineHost.SetScreen(screens[i][0], screens[i][1]);
			Open(1, board);
			Assert.Equal(boardY[i], StaticVars.boardFieldPosy);
			Assert.Equal(1 + added[i], GameObject.FindGameObjectWithTag("GameObjects").transform.localScale.x, 4);
		}
	}

	[Fact]
	public void RestartReloadsTheLevelWithAnEmptyHistory()
	{
		Open(1, board);
		Player.Swipe(-Vector2.up);
		GameObject old = Root();
		Player.Tap("Restart");
		Player.Frames(12);
		Assert.NotSame(old, Root());
		Assert.Equal(At(0, 0), Cell("Yellow"));
		Assert.Equal("0", Moves());
		Assert.Empty(GameObject.FindGameObjectsWithTag("HistoryArrow"));

		// After three moves, the object named "0" is tapped before the restart, so the restart
		// must also end with zero moves and the piece back on its start cell.
		for (int i = 0; i < 3; i++)
			Player.Swipe(-Vector2.up);
		Player.Tap(GameObject.Find("0"));
		Player.Tap("Restart");
		Player.Frames(12);
		Assert.Equal(At(0, 0), Cell("Yellow"));
		Assert.Equal("0", Moves());
	}

	[Fact]
	public void MenuOrEscapeOnTheBoardReturnsToTheMainMenu()
	{
		Open(1, board);
		Player.Tap("Menu");
		Assert.Equal("MainMenu", Application.loadedLevelName);

		Open(1, board);
		Player.Key(KeyCode.Escape);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void FinishingSavesTheLevelAndSlidesTheNextInWhileTheOldLeaves()
	{
		// A two-cell level that one right swipe finishes, so the save and the hand-over to level 2
		// can be observed.
		Open(1, new Level { Pieces = "Y", Tiles = ".y" });
		Player.Swipe(Vector2.right);
		// On finishing, level 1 is saved in PlayerPrefs under its number and flagged in
		// finishedLevels at index 0, and the counter and the history arrows are cleared at once.
		Assert.Equal(1, PlayerPrefs.GetInt("1"));
		Assert.Equal(new[] { true, false }, new[] { StaticVars.finishedLevels[0], StaticVars.finishedLevels[1] });
		Assert.Equal("0", Moves());
		Assert.Empty(GameObject.FindGameObjectsWithTag("HistoryArrow"));
		// After twelve frames the old root has left, so only the root named "2" remains, at its
		// resting position.
		Player.Frames(12);
		GameObject[] roots = GameObject.FindGameObjectsWithTag("BoardObjects");
		Assert.Single(roots);
		Assert.Equal("2", roots[0].name);
		Assert.Equal(new Vector3(0, 1, 0), roots[0].transform.position);
		Assert.Equal("Yellow - 2", GameObject.FindGameObjectWithTag("LevelDescription").GetComponent<TextMesh>().text);
	}

	[Fact]
	public void FinishingTheLastLevelMarkedForTheMenuSavesItAndReturnsToTheMenu()
	{
		// All thirty levels are finished, so the green set is unlocked; its tenth level is board
		// "40", as green follows the ten levels of each earlier set.
		Finished(30);
		Menu();
		Set("Green");
		Player.Tap("10");
		Player.Frames(12);
		Assert.Equal("40", Root().name);
		Player.Swipe(Vector2.right);
		Assert.Equal(1, PlayerPrefs.GetInt("40"));
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}
}
