/*
 * Walks through the first yellow tutorial: the board ignores swipes until the tutorial button is
 * tapped, a later step ignores moves until Back is used, and two more moves then finish into the
 * second tutorial. The step text and the visibility of the continue prompt are checked along the
 * way.
 */
using UnityEngine;
using Xunit;

public class TutorialTests : Game
{
	[Fact]
	public void TutorialStepsWaitForTheButtonAMoveAndBackWhileHoldingTheBoard()
	{
		Menu();
		Set("Yellow");
		Player.Tap("Tutorial");
		Player.Frames(20);
		Assert.Equal("YellowTutorial1", Root().name);
		Assert.Equal("Tutorial", GameObject.FindGameObjectWithTag("LevelDescription").GetComponent<TextMesh>().text);
		TextMesh text = GameObject.Find("TutorialText").GetComponent<TextMesh>();
		Assert.Equal("Step 1", text.text);
		Assert.Equal(1, text.color.r);
		Assert.Equal(1, GameObject.Find("ContinueText").GetComponent<TextMesh>().color.a, 4);
		Player.Swipe(Vector2.right);
		// Step 1 waits for the button, so this swipe leaves yellow at (0, 3).
		Assert.Equal(At(0, 3), Cell("Yellow"));

		Player.Tap("tutorialButton");
		Player.Frames(20);
		Assert.Equal("Step 2", text.text);
		Player.Swipe(Vector2.right);
		Assert.Equal(At(1, 3), Cell("Yellow"));
		// Thirteen frames pass before step 3 appears, and that step holds moves, so the next swipe
		// leaves yellow at (1, 3) until Back.
		Player.Frames(13);
		Assert.Equal("Step 3", text.text);
		Player.Swipe(Vector2.right);
		Assert.Equal(At(1, 3), Cell("Yellow"));

		Back();
		Player.Frames(14);
		Assert.Equal(At(0, 3), Cell("Yellow"));
		Assert.Equal("Step 4", text.text);
		Player.Swipe(Vector2.right);
		Player.Swipe(Vector2.right);
		Player.Frames(12);
		Assert.Equal("YellowTutorial2", Root().name);
	}
}
