using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh engine and game state for each test, on the example's scenes.
/// </summary>
public abstract class Game
{
	protected Game()
	{
		EngineHost.Reset();
		Scenes.Register();
		StaticVars.scaley = 0;
		StaticVars.lastColorTag = string.Empty;
		StaticVars.tutorialLevel = string.Empty;
		StaticVars.levelName = string.Empty;
		StaticVars.secondLastTag = string.Empty;
		StaticVars.colorCount = 0;
		StaticVars.currentLevel = 0;
		StaticVars.boardFieldPosy = 0;
		StaticVars.tutorialStopMove = false;
		StaticVars.tutorialStopBack = false;
		StaticVars.fading = false;
		StaticVars.finishedLevels = null;
	}

	/// <summary>
	/// From the title screen through the main menu to a level of the yellow set, slid in.
	/// </summary>
	protected static void Open(int level, Level board)
	{
		Scenes.Add(level.ToString(), board);
		Menu();
		Player.Tap("yellowLevels");
		Player.Frames(20);
		Player.Tap(level.ToString());
		Player.Frames(12);
	}

	protected static void Menu()
	{
		Application.LoadLevel("FirstScreen");
		Player.Frames(2);
		Player.Tap(Vector2.zero);
		Player.Frames(20);
	}

	protected static Vector2 Cell(string tag)
	{
		return Player.Cell(GameObject.FindGameObjectWithTag(tag));
	}

	protected static string Moves()
	{
		return GameObject.Find("Counter").GetComponent<TextMesh>().text;
	}
}
