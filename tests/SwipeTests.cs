/*
 * Checks swipe input on the board: which pieces a swipe moves, what stops it, and how tapping
 * pieces or colour buttons picks the colour that moves. Each test opens level 1 of the yellow set
 * with a small level whose lettered tile lies at row 7.
 */
using UnityEngine;
using Xunit;

public class SwipeTests : Game
{
	const string finish = "/ / / / / / /.......g";

	[Fact]
	public void SwipeMovesTheChosenColourOneCellAndLeavesAHistoryArrow()
	{
		// With no Colour given, the right swipe moves both yellows and leaves red; one move and
		// one history arrow are recorded.
		Open(1, new Level { Pieces = "Y.Y/ /R", Tiles = finish });
		Player.Swipe(Vector2.right);
		Assert.Equal(new[] { At(1, 0), At(3, 0) }, Cells("Yellow"));
		Assert.Equal(At(0, 2), Cell("Red"));
		Assert.Equal("1", Moves());
		Assert.Single(GameObject.FindGameObjectsWithTag("HistoryArrow"));
	}

	[Fact]
	public void ShortOrBlockedSwipesLeaveNoTrace()
	{
		Open(1, new Level { Pieces = "Y", Tiles = finish });
		// A 50-unit swipe is too short to count, and the left and up swipes are blocked at (0, 0),
		// so nothing is recorded.
		Player.Swipe(Vector2.right, 50);
		Player.Swipe(-Vector2.right);
		Player.Swipe(Vector2.up);
		Assert.Equal(At(0, 0), Cell("Yellow"));
		Assert.Equal("0", Moves());
		Assert.Empty(GameObject.FindGameObjectsWithTag("HistoryArrow"));
	}

	[Fact]
	public void ARowOfOneColourMovesOnlyWhenItsFrontIsFree()
	{
		Open(1, new Level { Pieces = "YY/......YY/YY#/YYR", Tiles = finish });
		Player.Swipe(Vector2.right);
		// Only the pair in row 0 moves: the pair at (6, 1) and (7, 1) stays, as do the pairs whose
		// front cell holds a block or a red.
		Assert.Equal(new[] { At(1, 0), At(2, 0), At(6, 1), At(7, 1), At(0, 2), At(1, 2), At(0, 3), At(1, 3) }, Cells("Yellow"));
		Assert.Equal(At(2, 2), Cell("Block"));
		Assert.Equal(At(2, 3), Cell("Red"));
	}

	[Fact]
	public void TappingAPieceOrAnEnabledButtonChoosesItsColour()
	{
		Open(1, new Level { Pieces = "Y/ /R", Tiles = finish, Buttons = "Y" });
		Player.Tap(GameObject.FindGameObjectWithTag("Red"));
		// queued[^1] is the newest animation queued on each button: the chosen colour's button is
		// pushed and the other is released.
		Assert.Equal("buttonPush", GameObject.Find("RedButton").animation.queued[^1]);
		Assert.Equal("buttonRelease", GameObject.Find("YellowButton").animation.queued[^1]);
		Player.Swipe(Vector2.right);
		Assert.Equal(At(1, 2), Cell("Red"));

		Player.Tap("YellowButton");
		Player.Swipe(Vector2.right);
		Assert.Equal(At(1, 0), Cell("Yellow"));
		Assert.Equal("buttonPush", GameObject.Find("YellowButton").animation.queued[^1]);
	}

	[Fact]
	public void AColourButtonSelectsOnlyWhenTheLevelEnablesIt()
	{
		Open(1, new Level { Pieces = "Y/ /R", Tiles = finish, Buttons = "Y" });
		// Buttons enables only the yellow button, so tapping the red one leaves yellow chosen.
		Player.Tap("RedButton");
		Player.Swipe(Vector2.right);
		Assert.Equal(At(1, 0), Cell("Yellow"));
		Assert.Equal(At(0, 2), Cell("Red"));
	}
}
