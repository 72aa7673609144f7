/*
 * Checks the title screen and the main menu: the sizes of the title texts, which colour sets
 * unlock, how a set's levels page opens and closes, and which board a level tap loads. Progress is
 * seeded in PlayerPrefs with Finished before the menu is reached, so the menu reads it as it
 * loads.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Game
{
	[Fact]
	public void TitleSizesItsTextsFromTheShorterSideAndAnyTouchOpensTheMenu()
	{
		// On a 1000 by 600 screen the shorter side is 600; the expected sizes 120 and 60 are a
		// fifth and a tenth of it.
		EngineHost.SetScreen(1000, 600);
		Application.LoadLevel("FirstScreen");
		Player.Frames(2);
		Assert.Equal(120, GameObject.Find("Colorphile").GetComponent<GUIText>().fontSize);
		Assert.Equal(60, GameObject.Find("TapToSelect").GetComponent<GUIText>().fontSize);
		Assert.Equal(35, GameObject.Find("CreatedBy").GetComponent<GUIText>().fontSize);
		// This tap lands on no text and still loads the menu, with no frames stepped.
		Player.Tap(new Vector2(3, -2));
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void SetsFadeInUnlockByProgressAndOpenInTheirColourWithCheckBoxes()
	{
		// Ten finished levels unlock red, and level 12 is the second level of the red set, which
		// the check boxes below reflect.
		Finished(10);
		PlayerPrefs.SetInt("12", 1);
		MainMenuController menu = Menu();
		Assert.Equal(1f, menu.colors[1].GetComponent<SpriteRenderer>().color.a, 3);
		Assert.Equal(1f, menu.texts[1].color.a, 3);

		Set("Blue");
		// Blue needs twenty finished levels, so tapping it opens no levels page and no object
		// named "1" exists.
		Assert.Null(GameObject.Find("1"));

		Set("Red");
		Assert.Null(GameObject.Find("redLevels"));
		// Red's level buttons take the red colour, and only the second check box is active,
		// matching the saved level 12.
		Assert.Equal(Scenes.red.g, GameObject.Find("1").GetComponent<SpriteRenderer>().color.g);
		Assert.False(menu.checkBoxes[0].activeSelf);
		Assert.True(menu.checkBoxes[1].activeSelf);
	}

	[Fact]
	public void EscapeOnTheSetsPageQuits()
	{
		Menu();
		Player.Key(KeyCode.Escape);
		Assert.True(EngineHost.quit);
	}

	[Fact]
	public void SetsUnlockAtTenTwentyAndThirtyFinishedLevels()
	{
		// Each count pairs with the lock states of red, blue and green at the same index, testing
		// both sides of each threshold: 9 leaves all three locked, 10 frees red, 20 frees blue and
		// 30 frees green.
		int[] counts = { 9, 10, 19, 20, 29, 30 };
		bool[][] locked = { new[] { true, true, true }, new[] { false, true, true }, new[] { false, true, true }, new[] { false, false, true }, new[] { false, false, true }, new[] { false, false, false } };
		for (int i = 0; i < counts.Length; i++)
		{
			Fresh();
			Finished(counts[i]);
			MainMenuController menu = Menu();
			for (int set = 1; set <= 3; set++)
				Assert.Equal(locked[i][set - 1], menu.locks[set].activeSelf);
		}
	}

	[Fact]
	public void LevelsPageLoadsTheLevelOfTheSetAndBackOrEscapeReturnToTheSets()
	{
		Finished(10);
		Menu();
		Set("Red");
		// Back returns to the sets page, so the red set's entry is shown again and the level
		// buttons are gone.
		Player.Tap("Back");
		Player.Frames(20);
		Assert.NotNull(GameObject.Find("redLevels"));
		Assert.Null(GameObject.Find("3"));

		Set("Red");
		Player.Key(KeyCode.Escape);
		Player.Frames(20);
		Assert.NotNull(GameObject.Find("redLevels"));
		// Escape on a levels page only returns to the sets, whereas on the sets page it quits.
		Assert.False(EngineHost.quit);

		Set("Red");
		// Level 3 of red loads the board scene with the root named "13", since red's levels come
		// after yellow's ten.
		Player.Tap("3");
		Assert.Equal("gameBoardScene", Application.loadedLevelName);
		Assert.Equal("13", Root().name);
	}

	[Fact]
	public void EachSetTitlesItsLevelsWithTheSetNameAndTheNumberInTheSet()
	{
		Finished(30);
		string[] sets = { "Yellow", "Red", "Blue", "Green" };
		foreach (string set in sets)
		{
			Menu();
			Set(set);
			Player.Tap("3");
			Player.Frames(2);
			Assert.Equal(set + " - 3", GameObject.FindGameObjectWithTag("LevelDescription").GetComponent<TextMesh>().text);
		}
	}
}
