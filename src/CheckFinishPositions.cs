/*
 * Shows the level title and advances play once StaticVars.colorCount falls to zero while no fade
 * is running. A finished numbered level is stored in PlayerPrefs under its number and in
 * StaticVars.finishedLevels. The next level is then loaded additively and BackFunction's history
 * is cleared. Tutorials step to the next tutorial scene instead, and loadToMainMenu returns to the
 * menu.
 */
using System;
using UnityEngine;

public class CheckFinishPositions : MonoBehaviour {

	private TextMesh levelText;
	public bool loadToMainMenu = false;
	// Use this for initialization
	void Start () {
		levelText = GameObject.FindGameObjectWithTag("LevelDescription").GetComponent<TextMesh>();
		levelText.text = StaticVars.levelName + (StaticVars.currentLevel != 0 ? StaticVars.currentLevel.ToString() : string.Empty);
		// Levels are numbered 1 to 40 across four sets of ten and are shown by their place in the
		// set: level 23 displays levelName plus 3.
		if (StaticVars.currentLevel == 0)
			levelText.text = StaticVars.levelName;
		else if (StaticVars.currentLevel <= 10)
			levelText.text = StaticVars.levelName + StaticVars.currentLevel.ToString();
		else if (StaticVars.currentLevel <= 20)
			levelText.text = StaticVars.levelName + (StaticVars.currentLevel-10).ToString();
		else if (StaticVars.currentLevel <= 30)
			levelText.text = StaticVars.levelName + (StaticVars.currentLevel-20).ToString();
		else if (StaticVars.currentLevel <= 40)
			levelText.text = StaticVars.levelName + (StaticVars.currentLevel-30).ToString();
	}
	
	// Update is called once per frame
	void Update () {

		if (StaticVars.colorCount == 0 && !StaticVars.fading){
			if (loadToMainMenu){
				if (StaticVars.tutorialLevel == string.Empty){
					PlayerPrefs.SetInt(StaticVars.currentLevel+"", 1);
					// currentLevel starts at 1, so level n is stored at index n - 1.
					StaticVars.finishedLevels[StaticVars.currentLevel - 1] = true;
				}
				StaticVars.tutorialStopMove = false;
				Application.LoadLevel("MainMenu");
			}else if (StaticVars.tutorialLevel != string.Empty){
				this.gameObject.GetComponentInParent<LevelTransitions>().Move();
				// The last character of the tutorial name is its step digit, so YellowTutorial1
				// becomes YellowTutorial2.
				int i = Int32.Parse(StaticVars.tutorialLevel[StaticVars.tutorialLevel.Length-1]+"");
				StaticVars.tutorialLevel = StaticVars.tutorialLevel.Remove(StaticVars.tutorialLevel.Length-1) + (i+1);
				Application.LoadLevelAdditive(StaticVars.tutorialLevel);
				GameObject.FindGameObjectWithTag("Back").GetComponent<BackFunction>().ClearAll();
				StaticVars.tutorialStopMove = false;
			}else{
				PlayerPrefs.SetInt(StaticVars.currentLevel+"", 1);
				StaticVars.finishedLevels[StaticVars.currentLevel - 1] = true;
				if (this.gameObject != null) //just for the first screen
					this.gameObject.GetComponentInParent<LevelTransitions>().Move();
				StaticVars.currentLevel++;
				Application.LoadLevelAdditive(StaticVars.currentLevel);
				GameObject.FindGameObjectWithTag("Back").GetComponent<BackFunction>().ClearAll();
			}
		}
	}

	void OnApplicationQuit(){
		PlayerPrefs.Save();
	}

}
