using UnityEngine;
using Xunit;

public class SwipeTests : Game
{
	[Fact]
	public void SwipeMovesTheChosenColourOneCell()
	{
		Open(1, new Level { Pieces = "Y.Y/ /R", Tiles = "/ / / / / / /.......y" });
		Player.Swipe(Vector2.right);
		GameObject[] yellow = GameObject.FindGameObjectsWithTag("Yellow");
		Assert.Equal(new Vector2(1, 0), Player.Cell(yellow[0]));
		Assert.Equal(new Vector2(3, 0), Player.Cell(yellow[1]));
		Assert.Equal(new Vector2(0, 2), Cell("Red"));
		Assert.Equal("1", Moves());
	}
}
