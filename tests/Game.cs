using System;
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
		Fresh();
	}

	protected static void Fresh()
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
		StaticVars.tutorialStopMove = false;
		StaticVars.tutorialStopBack = false;
		StaticVars.fading = false;
	}

	protected static void Finished(int levels)
	{
		for (int i = 1; i <= levels; i++)
			PlayerPrefs.SetInt(i + "", 1);
	}

	/// <summary>
	/// From the title screen to the colour sets, faded in.
	/// </summary>
	protected static MainMenuController Menu()
	{
		Application.LoadLevel("FirstScreen");
		Player.Frames(2);
		Player.Tap(Vector2.zero);
		Player.Frames(20);
		return GameObject.Find("MainMenu").GetComponent<MainMenuController>();
	}

	/// <summary>
	/// A set's levels page, faded in.
	/// </summary>
	protected static void Set(string colour)
	{
		Player.Tap(colour.ToLower() + "Levels");
		Player.Frames(20);
	}

	/// <summary>
	/// Through the menu to a level of the yellow set, slid in.
	/// </summary>
	protected static void Open(int level, Level board)
	{
		Scenes.Add(level.ToString(), board);
		Menu();
		Set("Yellow");
		Player.Tap(level.ToString());
		Player.Frames(12);
	}

	protected static void Back()
	{
		Player.Tap("Back");
		Player.Frames(6);
	}

	protected static Vector2 Cell(string tag)
	{
		return Player.Cell(GameObject.FindGameObjectWithTag(tag));
	}

	protected static Vector2[] Cells(string tag)
	{
		return Array.ConvertAll(GameObject.FindGameObjectsWithTag(tag), Player.Cell);
	}

	protected static Vector2 At(float column, float row)
	{
		return new Vector2(column, row);
	}

	protected static string Moves()
	{
		return GameObject.Find("Counter").GetComponent<TextMesh>().text;
	}

	protected static GameObject Root()
	{
		return GameObject.FindGameObjectWithTag("BoardObjects");
	}
}
