/*
 * Checks undo, both through Back and through tapping a history arrow, including the positions of
 * the arrow strip and the move counter.
 */
using UnityEngine;
using Xunit;

public class UndoTests : Game
{
	const string finish = "/ / / / / / /.......g";

	static GameObject Arrow(string name)
	{
		// Finds a history arrow by name; the tests use a null result to see that an arrow was
		// removed.
		return System.Array.Find(GameObject.FindGameObjectsWithTag("HistoryArrow"), arrow => arrow.name == name);
	}

	[Fact]
	public void BackUndoesTheNewestMoveWithItsPushedBlocksAndTheStripSlidesBack()
	{
		Open(1, new Level { Pieces = "Y/ /R#", Tiles = finish, Colour = "Red" });
		Player.Swipe(Vector2.right);
		Player.Tap(GameObject.FindGameObjectWithTag("Yellow"));
		Player.Swipe(-Vector2.up);
		// With two moves, arrow 0 sits at x 1.5; after Back removes arrow 1, it slides to 2.5, one
		// unit further.
		Assert.Equal(1.5f, Arrow("0").transform.localPosition.x);

		Back();
		Assert.Equal(At(0, 0), Cell("Yellow"));
		Assert.Equal("1", Moves());
		Assert.Null(Arrow("1"));
		Assert.Equal(2.5f, Arrow("0").transform.localPosition.x);

		// The second Back also returns the block that red pushed.
		Back();
		Assert.Equal(At(0, 2), Cell("Red"));
		Assert.Equal(At(1, 2), Cell("Block"));
		Assert.Equal("0", Moves());

		Player.Swipe(Vector2.right);
		// After a new move, the board's MoveMotor is started to the right by hand and must have
		// stopped within six frames.
		MoveMotor motor = GameObject.FindGameObjectWithTag("Board").GetComponent<MoveMotor>();
		motor.SetMovement(Vector2.right);
		Player.Frames(6);
		Assert.False(motor.IsMoving());
		Assert.Equal(3.5f, Arrow("0").transform.localPosition.x);
	}

	[Fact]
	public void TappingAHistoryArrowUndoesItsMoveAndEveryLaterOne()
	{
		Open(1, new Level { Pieces = "Y/ /R", Tiles = finish });
		for (int i = 0; i < 2; i++)
		{
			Player.Tap(GameObject.FindGameObjectWithTag("Red"));
			Player.Swipe(Vector2.right);
			Player.Tap(GameObject.FindGameObjectWithTag("Yellow"));
			Player.Swipe(-Vector2.up);
		}
		// Four moves make arrows 0 to 3; tapping arrow 1 undoes moves 1 to 3, leaving only the
		// first red move and one arrow.
		Player.Tap(Arrow("1"));
		Player.Frames(20);
		Assert.Equal(At(1, 2), Cell("Red"));
		Assert.Equal(At(0, 0), Cell("Yellow"));
		Assert.Equal("1", Moves());
		Assert.Single(GameObject.FindGameObjectsWithTag("HistoryArrow"));
	}
}
