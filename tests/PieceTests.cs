/*
 * Checks how each piece colour moves on small boards built from Level strings: yellow on reverse
 * tiles, blue pushing chains of other pieces, and red moving only along its arrow, pushing blocks
 * and turning on arrow tiles. The shared finish string keeps its one lettered tile at row 7,
 * column 7, away from where the pieces move. Several tests undo with Back and check that every
 * moved piece, block and direction returns.
 */
using UnityEngine;
using Xunit;

public class PieceTests : Game
{
	const string finish = "/ / / / / / /.......g";

	[Fact]
	public void YellowOnAReverseTileMovesTheOppositeWay()
	{
		// Substring(2) drops one "/ " from finish, so the row holding the 8 tile takes that row's
		// place and the lettered tile stays on row 7.
		Open(1, new Level { Pieces = "/Y", Tiles = "/.8" + finish.Substring(2) });
		// The right swipe puts yellow on the 8 tile at (1, 1); there an up swipe sends it to row
		// 2, and once it is off the tile, up moves it back to row 1.
		Player.Swipe(Vector2.right);
		Player.Swipe(Vector2.up);
		Assert.Equal(At(1, 2), Cell("Yellow"));
		Player.Swipe(Vector2.up);
		Assert.Equal(At(1, 1), Cell("Yellow"));
	}

	[Fact]
	public void EachReverseTileInvertsOnlyItsOwnDirectionForYellow()
	{
		// Four yellows each stand on a different reverse tile; for example, the one on the 8 tile
		// at (1, 1) goes to (1, 2) on an up swipe while the one at (5, 1) goes up to (5, 0).
		Open(1, new Level { Pieces = "/.Y...Y/ / /.Y...Y", Tiles = "/.8...2/ / /.4...6/ / /.......g" });
		Vector2[] start = Cells("Yellow");
		Vector2[][] moved =
		{
			new[] { At(1, 2), At(5, 0), At(1, 3), At(5, 3) },
			new[] { At(1, 2), At(5, 0), At(1, 5), At(5, 5) },
			new[] { At(0, 1), At(4, 1), At(2, 4), At(4, 4) },
			new[] { At(2, 1), At(6, 1), At(2, 4), At(4, 4) },
		};
		Vector2[] swipes = { Vector2.up, -Vector2.up, -Vector2.right, Vector2.right };
		// Back restores the start after each swipe, so each direction is checked on its own
		// against the matching row of moved.
		for (int i = 0; i < swipes.Length; i++)
		{
			Player.Swipe(swipes[i]);
			Assert.Equal(moved[i], Cells("Yellow"));
			Back();
			Assert.Equal(start, Cells("Yellow"));
		}
	}

	[Fact]
	public void BluePushesAChainOfRedAndYellowIntoEmptySpace()
	{
		// With Colour set to Blue the swipe moves blue, which pushes the red and the yellow ahead
		// of it one cell each.
		Open(1, new Level { Pieces = "BRY", Tiles = finish, Colour = "Blue" });
		Player.Swipe(Vector2.right);
		Assert.Equal(new[] { At(1, 0), At(2, 0), At(3, 0) }, new[] { Cell("Blue"), Cell("Red"), Cell("Yellow") });
	}

	[Fact]
	public void BlueChainsEndOnlyInSpaceOrOnTheLastPiecesColorBlockAndComeBackOnUndo()
	{
		Open(1, new Level { Pieces = "BRY/BRY/BRY/BYYR/BR", Tiles = "/...Y/...R/...R/..R" + finish.Substring(9), Colour = "Blue" });
		Vector2[] blue = Cells("Blue"), red = Cells("Red"), yellow = Cells("Yellow");
		// Up is blocked for every blue here, so the first swipe records no move.
		Player.Swipe(Vector2.up);
		Assert.Equal("0", Moves());

		// Only rows 0, 1 and 4 move: in row 1 the yellow at the chain's end steps onto the Y tile
		// at (3, 1), while in row 2 it would step onto the R tile at (3, 2), so that row stays,
		// and row 3 stays too.
		Player.Swipe(Vector2.right);
		Assert.Equal(new[] { At(1, 0), At(1, 1), At(0, 2), At(0, 3), At(1, 4) }, Cells("Blue"));
		Assert.Equal(new[] { At(2, 0), At(2, 1), At(1, 2), At(3, 3), At(2, 4) }, Cells("Red"));
		Assert.Equal(new[] { At(3, 0), At(3, 1), At(2, 2), At(1, 3), At(2, 3) }, Cells("Yellow"));

		// One Back returns every piece of all the moved chains together.
		Back();
		Assert.Equal(blue, Cells("Blue"));
		Assert.Equal(red, Cells("Red"));
		Assert.Equal(yellow, Cells("Yellow"));
	}

	[Fact]
	public void AReverseTileSwapsBluesAxisWhileItStandsOnIt()
	{
		// Once blue is on the 8 tile at (1, 0), a second right swipe leaves it in place and a down
		// swipe moves it to (1, 1); from there another down swipe does nothing while right moves
		// it to (2, 1).
		Open(1, new Level { Pieces = "B", Tiles = ".8" + finish.Substring(1), Colour = "Blue" });
		Player.Swipe(Vector2.right);
		Player.Swipe(Vector2.right);
		Assert.Equal(At(1, 0), Cell("Blue"));
		Player.Swipe(-Vector2.up);
		Assert.Equal(At(1, 1), Cell("Blue"));
		Player.Swipe(-Vector2.up);
		Assert.Equal(At(1, 1), Cell("Blue"));
		Player.Swipe(Vector2.right);
		Assert.Equal(At(2, 1), Cell("Blue"));
	}

	[Fact]
	public void RedPushesBlocksAndTurnsOnAnArrowOnceTheBoardStops()
	{
		// The second push leaves red on the ^ tile at (2, 0); its direction then reads up and its
		// arrow child is rotated to 270 degrees about z.
		Open(1, new Level { Pieces = "R#", Tiles = "..^" + finish.Substring(1), Colour = "Red" });
		Player.Swipe(Vector2.right);
		Assert.Equal(At(1, 0), Cell("Red"));
		Assert.Equal(At(2, 0), Cell("Block"));
		Player.Swipe(Vector2.right);
		Assert.Equal(At(2, 0), Cell("Red"));
		Assert.Equal(Vector2.up, GameObject.FindGameObjectWithTag("Red").GetComponent<RedMovement>().direction);
		Assert.Equal(270, GameObject.FindGameObjectWithTag("Red").transform.FindChild("arrow").rotation.eulerAngles.z);
	}

	[Fact]
	public void RedMovesOnlyItsWayPushesBlocksOnlyIntoSpaceAndUndoTurnsItBack()
	{
		// Red only moves right here, so the left swipe records no move.
		Open(1, new Level { Pieces = "R##/R#Y/R#######/.R", Tiles = "/ / /..^" + finish.Substring(7), Colour = "Red" });
		Vector2[] red = Cells("Red"), blocks = Cells("Block");
		Player.Swipe(-Vector2.right);
		Assert.Equal("0", Moves());

		// Only the reds of rows 0 and 3 move: row 0 pushes its two blocks on, row 1's block has a
		// yellow ahead, row 2 has a run of seven blocks, and row 3's red lands on the ^ tile at
		// (2, 3).
		Player.Swipe(Vector2.right);
		Assert.Equal(new[] { At(1, 0), At(0, 1), At(0, 2), At(2, 3) }, Cells("Red"));
		Assert.Equal(new[] { At(2, 0), At(3, 0) }, new[] { Cells("Block")[0], Cells("Block")[1] });
		// Index 3 is taken to be the red of row 3, the one that ended on the ^ tile.
		RedMovement turned = GameObject.FindGameObjectsWithTag("Red")[3].GetComponent<RedMovement>();
		Assert.Equal(Vector2.up, turned.direction);

		Back();
		Assert.Equal(red, Cells("Red"));
		Assert.Equal(blocks, Cells("Block"));
		Assert.Equal(Vector2.right, turned.direction);
	}
}
