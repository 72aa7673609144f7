using System;
using UnityEngine;

/// <summary>
/// The start: plays a short game through the scenes as touches and keys, a printed line a step.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		Application.LoadLevel("FirstScreen");
		Player.Frames(2);
		Print("title screen, font sizes " + Font("Colorphile") + ", " + Font("TapToSelect") + ", " + Font("CreatedBy"));

		Player.Tap(Vector2.zero);
		Player.Frames(20);
		Print("touched the title: " + Application.loadedLevelName + " shows its colour sets");

		Player.Tap("yellowLevels");
		Player.Frames(20);
		Print("tapped the yellow set: level 1 button " + (GameObject.Find("1") != null ? "shown" : "hidden") + ", level 1 check box " + CheckBox(0));

		Player.Tap("1");
		Player.Frames(12);
		Print("tapped level 1: " + Application.loadedLevelName + ", \"" + Title() + "\", " + Pieces());

		Player.Tap(GameObject.FindGameObjectWithTag("Red"));
		Print("tapped the red piece");
		Player.Swipe(Vector2.right);
		Print("swiped right: " + Pieces() + ", moves " + Moves());

		Player.Tap("Back");
		Player.Frames(6);
		Print("tapped Back: " + Pieces() + ", moves " + Moves());

		Player.Swipe(Vector2.right);
		Print("swiped right: " + Pieces() + ", moves " + Moves());

		Player.Tap(GameObject.FindGameObjectWithTag("Yellow"));
		Player.Swipe(Vector2.right);
		Print("tapped the yellow piece and swiped right: level 1 finished, saved progress \"1\" = " + PlayerPrefs.GetInt("1"));

		Player.Frames(12);
		Print("level 2 slid in: \"" + Title() + "\", " + Pieces() + ", moves " + Moves());

		Player.Key(KeyCode.Escape);
		Player.Frames(20);
		Player.Tap("yellowLevels");
		Player.Frames(20);
		Print("pressed Escape: " + Application.loadedLevelName + ", yellow set, level 1 check box " + CheckBox(0));
	}

	static void Print(string line)
	{
		Console.WriteLine(line);
	}

	static int Font(string name)
	{
		return GameObject.Find(name).GetComponent<GUIText>().fontSize;
	}

	static string CheckBox(int index)
	{
		return GameObject.Find("MainMenu").GetComponent<MainMenuController>().checkBoxes[index].activeSelf ? "on" : "off";
	}

	static string Title()
	{
		return GameObject.FindGameObjectWithTag("LevelDescription").GetComponent<TextMesh>().text;
	}

	static string Moves()
	{
		return GameObject.Find("Counter").GetComponent<TextMesh>().text;
	}

	static string Pieces()
	{
		string cells = "";
		foreach (string colour in new[] { "Yellow", "Red" })
		{
			foreach (GameObject piece in GameObject.FindGameObjectsWithTag(colour))
				cells += (cells == "" ? "" : ", ") + colour + " at " + Player.Cell(piece);
		}
		return cells;
	}
}
