using UnityEngine;

/// <summary>
/// A level told compactly: rows from the top split by '/', one character a cell from the left,
/// '.' or a missing cell empty.
/// </summary>
public class Level
{
	/// <summary>
	/// Y R B G: pieces; #: a Block.
	/// </summary>
	public string Pieces = "";

	/// <summary>
	/// y r b g: finish tiles; ^ v &lt; &gt;: Arrow tiles; 8 2 4 6: Reverse tiles top, down, left,
	/// right (as on a keypad); Y R: the Yellow and Red ColorBlocks.
	/// </summary>
	public string Tiles = "";

	/// <summary>
	/// The colour chosen at the start, and the initials of the colour buttons the level enables.
	/// </summary>
	public string Colour = "Yellow";
	public string Buttons = "";

	public Vector2 RedDirection = Vector2.right;
	public bool BlueVertical;
	public bool ToMenu;

	/// <summary>
	/// A tutorial's commands, one a text.
	/// </summary>
	public string[] Tutorial;
}
