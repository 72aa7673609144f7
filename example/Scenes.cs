using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Plays the editor's part: builds in code the objects each scene holds, with the field values an
/// editor would have set. Art is a blank placeholder and tutorial texts are short placeholders.
/// </summary>
public static class Scenes
{
	public static readonly Color yellow = new Color(1f, 0.85f, 0.2f, 1f);
	public static readonly Color red = new Color(0.9f, 0.2f, 0.2f, 1f);
	public static readonly Color blue = new Color(0.2f, 0.4f, 0.9f, 1f);
	public static readonly Color green = new Color(0.2f, 0.8f, 0.3f, 1f);
	static readonly Color white = new Color(1f, 1f, 1f, 1f);
	static readonly string[] colours = { "Yellow", "Red", "Blue", "Green" };
	static readonly Color[] colourValues = { yellow, red, blue, green };
	const string tileChars = "yrbg^v<>8246YR";
	static readonly string[] tileTags = { "YellowFinish", "RedFinish", "BlueFinish", "GreenFinish", "ArrowUp", "ArrowDown", "ArrowLeft", "ArrowRight", "ReverseTop", "ReverseDown", "ReverseLeft", "ReverseRight", "ColorBlockYellow", "ColorBlockRed" };

	/// <summary>
	/// Every scene, on a 768×1024 screen, whose aspect takes SetScale's last branch.
	/// </summary>
	public static void Register()
	{
		EngineHost.SetScreen(768, 1024);
		EngineHost.Scene("FirstScreen", FirstScreen);
		EngineHost.Scene("MainMenu", MainMenu);
		EngineHost.Scene("gameBoardScene", GameBoard);
		for (int n = 2; n <= 40; n++)
			Add(n.ToString(), new Level { Pieces = "/ / /Y", Tiles = "/ / /.y", ToMenu = n % 10 == 0 });
		Add("1", new Level { Pieces = "/ / /Y/ /R", Tiles = "/ / /.y/ /.r", Buttons = "YR" });
		foreach (string colour in colours)
		{
			Add(colour + "Tutorial1", new Level { Pieces = "/ / /Y", Tiles = "/ / /..y", Tutorial = new[] { "WaitForButton", "WaitForMove", "WaitForBack", "Last" } });
			Add(colour + "Tutorial2", new Level { Pieces = "/ / /Y", Tiles = "/ / /.y", ToMenu = true });
		}
	}

	public static void Add(string name, Level level)
	{
		EngineHost.Scene(name, () => Board(name, level));
	}

	static void FirstScreen()
	{
		Camera();
		FirstScreenController first = Make("FirstScreen", null, Vector2.zero).AddComponent<FirstScreenController>();
		first.colorphile = Make("Colorphile", null, Vector2.zero).AddComponent<GUIText>();
		first.tapToSelect = Make("TapToSelect", null, Vector2.zero).AddComponent<GUIText>();
		first.cretedBy = Make("CreatedBy", null, Vector2.zero).AddComponent<GUIText>();
	}

	static void MainMenu()
	{
		Camera();
		MainMenuController menu = Make("MainMenu", null, Vector2.zero).AddComponent<MainMenuController>();
		menu.colorphile = Make("Colorphile", null, Vector2.zero).AddComponent<GUIText>();
		menu.yellow = yellow;
		menu.red = red;
		menu.blue = blue;
		menu.green = green;
		menu.levelCount = 40;

		menu.colors = new GameObject[4];
		menu.texts = new TextMesh[4];
		menu.locks = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			Color hidden = colourValues[i];
			hidden.a = 0;
			menu.colors[i] = Sprite(colours[i].ToLower() + "Levels", "Untagged", null, new Vector2(0, 3 - 2 * i), hidden, 1);
			menu.texts[i] = Text(colours[i], menu.colors[i], colours[i], hidden);
			menu.locks[i] = Sprite("lock", "Untagged", menu.colors[i], Vector2.zero, white, 0);
		}
		menu.locks[0].SetActive(false);

		string[] names = { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "Tutorial", "Back" };
		menu.levels = new GameObject[names.Length];
		menu.levelTexts = new TextMesh[names.Length];
		menu.checkBoxes = new GameObject[10];
		for (int i = 0; i < names.Length; i++)
		{
			Vector2 place = new Vector2(-4 + 4 * (i % 3), 4.5f - 2.5f * (i / 3));
			menu.levels[i] = Sprite(names[i], "Untagged", null, place, white, 1.5f);
			menu.levels[i].AddComponent<SetColsMenu>();
			menu.levelTexts[i] = Text("Text" + names[i], null, names[i], white);
			if (i < 10)
			{
				menu.checkBoxes[i] = Sprite("checkBox" + names[i], "Untagged", null, place + new Vector2(0.6f, 0.6f), white, 0);
				menu.checkBoxes[i].SetActive(false);
			}
		}
	}

	static void GameBoard()
	{
		Camera().AddComponent<SetScale>();
		GameObject objects = Make("GameObjects", null, Vector2.zero);
		objects.tag = "GameObjects";
		Make("TopScreen", objects, Vector2.zero).tag = "TopScreen";
		Make("Background", objects, Vector2.zero).tag = "Background";

		GameObject back = Sprite("Back", "Back", objects, new Vector2(-5.2f, 7.3f), white, 1);
		BackFunction backFunction = back.AddComponent<BackFunction>();
		backFunction.text = Text("Counter", back, "0", white);
		backFunction.historyArrow = EngineHost.Prefab(Sprite("HistoryArrow", "HistoryArrow", null, Vector2.zero, white, 0.9f));
		Make("History", objects, new Vector2(0, 6)).tag = "History";
		GameObject board = Make("Board", null, Vector2.zero);
		board.tag = "Board";
		board.AddComponent<MoveMotor>().backFunction = backFunction;

		for (int i = 0; i < 4; i++)
			Sprite(colours[i] + "Button", colours[i] + "Button", objects, new Vector2(-3 + 2 * i, -6), colourValues[i], 0.9f).AddComponent<Animation>();
		Sprite("Menu", "Menu", objects, new Vector2(-3.8f, 7.3f), white, 1);
		Sprite("Restart", "Restart", objects, new Vector2(5.2f, 7.3f), white, 1);
		Text("LevelDescription", objects, "", white).tag = "LevelDescription";

		Border(objects, new Vector2(0, 5.5f), new Vector2(9.8f, 0.9f));
		Border(objects, new Vector2(0, -3.5f), new Vector2(9.8f, 0.9f));
		Border(objects, new Vector2(-4.5f, 1), new Vector2(0.9f, 9.8f));
		Border(objects, new Vector2(4.5f, 1), new Vector2(0.9f, 9.8f));
	}

	/// <summary>
	/// A level's root, named after it; its cells run from -3.5 to 3.5 each way around the root.
	/// </summary>
	static void Board(string name, Level level)
	{
		GameObject root = Make(name, null, new Vector2(8, 1));
		root.tag = "BoardObjects";
		root.AddComponent<LevelTransitions>();
		root.AddComponent<CheckFinishPositions>().loadToMainMenu = level.ToMenu;
		SwipeControl swipe = Make("SwipeControl", root, Vector2.zero).AddComponent<SwipeControl>();
		swipe.colorTag = level.Colour;
		swipe.yellowb = level.Buttons.Contains("Y");
		swipe.redb = level.Buttons.Contains("R");
		swipe.blueb = level.Buttons.Contains("B");
		swipe.greenb = level.Buttons.Contains("G");

		Cells(level.Pieces, (c, cell) => Piece(root, c, cell, level));
		Cells(level.Tiles, (c, cell) => Tile(root, c, cell));
		if (level.Tutorial != null)
		{
			TutorialControl tutorial = Make("Tutorial", root, new Vector2(0, -5.5f)).AddComponent<TutorialControl>();
			tutorial.tutorialWindowText = Text("TutorialText", tutorial.gameObject, "", white);
			tutorial.buttonContinueText = Text("ContinueText", tutorial.gameObject, "", white);
			tutorial.commands = level.Tutorial;
			tutorial.texts = level.Tutorial.Select((command, i) => "Step " + (i + 1)).ToArray();
			tutorial.buttonContinueTexts = level.Tutorial.Select(command => "Go on").ToArray();
			tutorial.waitForButton = true;
			tutorial.stopInput = true;
			Sprite("tutorialButton", "Untagged", root, new Vector2(3, -5.5f), white, 1);
		}
	}

	static void Cells(string rows, Action<char, Vector2> make)
	{
		string[] lines = rows.Split('/');
		for (int r = 0; r < lines.Length; r++)
		{
			for (int c = 0; c < lines[r].Length; c++)
			{
				if (lines[r][c] != '.' && lines[r][c] != ' ')
					make(lines[r][c], new Vector2(-3.5f + c, 3.5f - r));
			}
		}
	}

	static void Piece(GameObject root, char c, Vector2 cell, Level level)
	{
		if (c == '#')
		{
			Solid("Block", root, cell, white);
			return;
		}
		int index = "YRBG".IndexOf(c);
		Color colour = colourValues[index];
		GameObject piece = Solid(colours[index], root, cell, colour);
		if (c == 'Y')
		{
			piece.AddComponent<MovementControl>().col = colour;
			YellowCollisions collisions = piece.AddComponent<YellowCollisions>();
			collisions.arrowTop = Hidden("arrowTop", piece);
			collisions.arrowDown = Hidden("arrowDown", piece);
			collisions.arrowLeft = Hidden("arrowLeft", piece);
			collisions.arrowRight = Hidden("arrowRight", piece);
		}
		else if (c == 'R')
		{
			RedMovement movement = piece.AddComponent<RedMovement>();
			movement.col = colour;
			movement.direction = level.RedDirection;
			Make("arrow", piece, Vector2.zero);
			piece.AddComponent<RedCollisions>();
		}
		else if (c == 'B')
		{
			BlueMovement movement = piece.AddComponent<BlueMovement>();
			movement.col = colour;
			movement.direction1 = level.BlueVertical ? Vector2.up : Vector2.right;
			movement.direction2 = -movement.direction1;
			BlueCollisions collisions = piece.AddComponent<BlueCollisions>();
			collisions.blueMovement = movement;
			collisions.arrowsVertical = Hidden("arrowsVertical", piece);
			collisions.arrowsHorizontal = Hidden("arrowsHorizontal", piece);
			(level.BlueVertical ? collisions.arrowsVertical : collisions.arrowsHorizontal).SetActive(true);
		}
		else
		{
			piece.AddComponent<MovementControl>().col = colour;
			piece.AddComponent<GreenCollisions>();
		}
	}

	static void Tile(GameObject root, char c, Vector2 cell)
	{
		string tag = tileTags[tileChars.IndexOf(c)];
		GameObject tile = Sprite(tag, tag, root, cell, white, 0.9f);
		if (tag.StartsWith("ColorBlock"))
			tile.layer = LayerMask.NameToLayer("BoardCollisions");
		if (tag.EndsWith("Finish"))
			tile.AddComponent<SetCol>().col = colourValues["yrbg".IndexOf(c)];
	}

	static GameObject Camera()
	{
		GameObject camera = Make("Main Camera", null, Vector2.zero);
		camera.tag = "MainCamera";
		camera.transform.localPosition = new Vector3(0, 0, -10);
		camera.AddComponent<Camera>().orthographicSize = 8;
		return camera;
	}

	static void Border(GameObject parent, Vector2 position, Vector2 size)
	{
		GameObject border = Solid("Border", parent, position, white);
		border.GetComponent<BoxCollider2D>().size = size;
	}

	/// <summary>
	/// On the BoardCollisions layer, which the pieces ray for.
	/// </summary>
	static GameObject Solid(string tag, GameObject parent, Vector2 position, Color color)
	{
		GameObject solid = Sprite(tag, tag, parent, position, color, 0.9f);
		solid.layer = LayerMask.NameToLayer("BoardCollisions");
		return solid;
	}

	static GameObject Hidden(string name, GameObject parent)
	{
		GameObject hidden = Make(name, parent, Vector2.zero);
		hidden.SetActive(false);
		return hidden;
	}

	/// <summary>
	/// A blank sprite; a box collider of that size when size is above zero.
	/// </summary>
	static GameObject Sprite(string name, string tag, GameObject parent, Vector2 position, Color color, float size)
	{
		GameObject sprite = Make(name, parent, position);
		sprite.tag = tag;
		sprite.AddComponent<SpriteRenderer>().color = color;
		if (size > 0)
			sprite.AddComponent<BoxCollider2D>().size = new Vector2(size, size);
		return sprite;
	}

	static TextMesh Text(string name, GameObject parent, string text, Color color)
	{
		TextMesh mesh = Make(name, parent, Vector2.zero).AddComponent<TextMesh>();
		mesh.text = text;
		mesh.color = color;
		return mesh;
	}

	static GameObject Make(string name, GameObject parent, Vector2 position)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent.transform;
		go.transform.localPosition = position;
		return go;
	}
}
