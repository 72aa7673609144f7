/*
 * Runs the main menu as two screens, a list of colour sets and a grid of ten levels for the chosen
 * set, with a twenty-frame crossfade between them. The step counter drives the fade: ten frames
 * fade one screen out in tenths of alpha, and ten more fade the other in. Touches are read only
 * once step reaches 20. Start loads completion flags from PlayerPrefs into
 * StaticVars.finishedLevels, which decide the unlocked sets and the shown checkboxes.
 */
using System;
using UnityEngine;

public class MainMenuController : MonoBehaviour {

	public TextMesh[] texts;
	public GUIText colorphile;
	public GameObject[] colors;
	private bool colorSelected;
	public GameObject[] levels;
	/// <summary>
	/// Starts at 10, so the first ten frames only fade the colour list in; choosing or leaving a
	/// set resets it to 0 for a full fade out and in.
	/// </summary>
	private int step = 10;
	public TextMesh[] levelTexts;
	public Color yellow, red, blue, green;
	public TextMesh levelCompleted;
	private int levelSet;
	public GameObject[] locks;
	public int levelCount;
	/// <summary>
	/// Total of finished levels across all sets; the locks compare this total, not a count per set.
	/// </summary>
	private int finished;
	public GameObject[] checkBoxes;

	// Use this for initialization
	void Start () {
		StaticVars.finishedLevels = new bool[this.levelCount];
		for (int i = 0; i < this.levelCount; i++){
			// Progress is stored under the level number as a string key, with 1 meaning finished.
			if (PlayerPrefs.GetInt((i+1)+"") == 1){
				finished++;
				StaticVars.finishedLevels[i] = true;
			}else{
				StaticVars.finishedLevels[i] = false;
			}
		}

		Vector3 rightEdge = Camera.main.ViewportToWorldPoint(new Vector3(1, 0));

		float width = rightEdge.x - Camera.main.ViewportToWorldPoint(new Vector3(0, 0)).x;
		colorphile.fontSize = Mathf.Min(Screen.width, Screen.height) / 5;
		for (int i = 0; i < this.texts.Length; i++){
			float height = 2.5f-2*i;
			colors[i].transform.position = new Vector3(Camera.main.ViewportToWorldPoint(new Vector3(0.2f, 0, 0)).x, height+0.5f, 0);
			texts[i].transform.position = new Vector3(Camera.main.ViewportToWorldPoint(new Vector3(0.3f, 0, 0)).x, height, 0);
			((BoxCollider2D)colors[i].collider2D).size = new Vector2(width, 1.58f);
			((BoxCollider2D)colors[i].collider2D).center = new Vector2(2.5f, 0);
		}

		// Each pass places three consecutive entries at 15, 50 and 85 percent of the screen width,
		// laying the level buttons out in rows of three.
		for (int i = 0; i < this.levels.Length; i++){
			levels[i].transform.position = new Vector3(Camera.main.ViewportToWorldPoint(new Vector3(0.15f, 0, 0)).x, levels[i].transform.position.y,0);
			i++;
			levels[i].transform.position = new Vector3(Camera.main.ViewportToWorldPoint(new Vector3(0.5f, 0, 0)).x, levels[i].transform.position.y,0);
			i++;
			levels[i].transform.position = new Vector3(Camera.main.ViewportToWorldPoint(new Vector3(0.85f, 0, 0)).x, levels[i].transform.position.y,0);
		}

		StaticVars.tutorialStopBack = false;
		StaticVars.tutorialStopMove = false;

		// Every ten finished levels unlock one more set: 10 opens red, 20 blue and 30 green;
		// yellow is never checked for a lock.
		if (finished >= 10){
			locks[1].SetActive(false);
		}
		if (finished >= 20){
			locks[2].SetActive(false);
		}
		if (finished >= 30){
			locks[3].SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (step < 20){
			if (!colorSelected){
				if (step >= 10){
					// Step 10 reactivates the colour list before its first fade-in frame.
					if (step == 10){
						Alpha(1, colors, texts, true, locks);
					}else{
						Alpha(1, colors, texts, locks);
					}
				}else if (step == 9){
					Alpha(-1, this.levels, this.levelTexts, false, this.checkBoxes);
					for (int i = 0; i < this.texts.Length; i++){
						float ycenter = 2.5f-2*i;
						colors[i].transform.position = new Vector3(Camera.main.ViewportToWorldPoint(new Vector3(0.2f, 0, 0)).x, ycenter+0.5f, 0);
						texts[i].transform.position = new Vector3(Camera.main.ViewportToWorldPoint(new Vector3(0.3f, 0, 0)).x, ycenter, 0);
					}
				}else{
					Alpha(-1, this.levels, this.levelTexts, this.checkBoxes);
				}
			
			}else{
				if (step <= 9){
					if (step == 9){
						Alpha(-1, colors, texts, false, locks);
					}else{
						Alpha(-1, colors, texts, locks);
					}
				}else{
					if (step == 10){
						Alpha(1, levels, levelTexts, true, checkBoxes);
					}else{
						Alpha(1, levels, levelTexts, checkBoxes);
					}
				}
			}
			step++;
		}else{
			if (Input.touches.Length > 0)
			{
				Touch touch = Input.GetTouch(0);
				Vector2 pos = Camera.main.ScreenToWorldPoint(touch.position);
				Collider2D col = Physics2D.OverlapPoint(pos);
				
				if (col != null)
				{
					switch (col.name){
						case "yellowLevels":
							StaticVars.tutorialLevel = "YellowTutorial1";
							StaticVars.levelName = "Yellow - ";
							step = 0;
							colorSelected = true;
							SetColors(yellow, true, 0);
							levelSet = 0;
							break;
						case "redLevels":
							if (locks[1].activeSelf)
								return;
							StaticVars.tutorialLevel = "RedTutorial1";
							StaticVars.levelName = "Red - ";
							step = 0;
							colorSelected = true;
							SetColors(red, true, 10);
							levelSet = 10;
							break;
						case "blueLevels":
							if (locks[2].activeSelf)
								return;
							StaticVars.tutorialLevel = "BlueTutorial1";
							StaticVars.levelName = "Blue - ";
							step = 0;
							colorSelected = true;
							SetColors(blue, true, 20);
							levelSet = 20;
							break;
						case "greenLevels":
							if (locks[3].activeSelf)
								return;
							StaticVars.tutorialLevel = "GreenTutorial1";
							StaticVars.levelName = "Green - ";
							step = 0;
							colorSelected = true;
							SetColors(green, true, 30);
							levelSet = 30;
							break;
					}

					if (colorSelected){
						int i;

						// Level buttons are named by their number within the set, so tapping 3
						// after choosing red, whose levelSet is 10, loads level 13.
						if (Int32.TryParse(col.name, out i)){
							StaticVars.currentLevel = levelSet + i;

							Application.LoadLevel("gameBoardScene");
							// The board scene replaces the menu, and the level scene is added to
							// it. Clearing tutorialLevel makes CheckFinishPositions treat this as
							// a numbered level.
							Application.LoadLevelAdditive(StaticVars.currentLevel);
							StaticVars.tutorialLevel = string.Empty;
							StaticVars.colorCount = 0;
						}else if (col.name == "Back"){
							colorSelected = false;
							step = 0;
						}else if (col.name == "Tutorial"){
							StaticVars.colorCount = 0;
							StaticVars.levelName = "Tutorial";
							Application.LoadLevel("gameBoardScene");
							Application.LoadLevelAdditive(StaticVars.tutorialLevel);
						}
					}
				}	
			}else if (Input.GetKeyDown(KeyCode.Escape)){
				if (colorSelected){
					colorSelected = false;
					step = 0;
				}else{
					Application.Quit();
				}
			}
		}
	}

	/// <summary>
	/// Shifts the alpha of each sprite, of its text and, where one exists at that index, of its
	/// lock by a tenth per call. Text alpha is rounded to one decimal so that ten calls land on
	/// whole values. text must be at least as long as colors.
	/// </summary>
	private void Alpha(int fading, GameObject[] colors, TextMesh[] text, GameObject[] locks){
		Color col = new Color();

		for (int i = 0; i < colors.Length; i++){
			col = ((SpriteRenderer)colors[i].renderer).color;
			((SpriteRenderer)colors[i].renderer).color = new Color(col.r, col.g, col.b, col.a+fading*0.1f);

			col = text[i].color;
			text[i].color = new Color(col.r, col.g, col.b, (float)Math.Round(col.a+fading*0.1f, 1));

			if (locks != null && i < locks.Length){
				col = ((SpriteRenderer)locks[i].renderer).color;
				((SpriteRenderer)locks[i].renderer).color = new Color(col.r, col.g, col.b, col.a+fading*0.1f);
			}
		}
	}

	/// <summary>
	/// Does the same fade step as the other overload and also sets each sprite active or inactive;
	/// it is used on the first fade-in frame and the last fade-out frame. Text alpha is not rounded
	/// here.
	/// </summary>
	private void Alpha(int fading, GameObject[] colors, TextMesh[] text, bool activate, GameObject[] locks){
		Color col = new Color();

		for (int i = 0; i < colors.Length; i++){
			col = ((SpriteRenderer)colors[i].renderer).color;
			((SpriteRenderer)colors[i].renderer).color = new Color(col.r, col.g, col.b, col.a+fading*0.1f);

			col = text[i].color;
			text[i].color = new Color(col.r, col.g, col.b, col.a+fading*0.1f);
			colors[i].SetActive(activate);
			if (locks != null && i < locks.Length){
				col = ((SpriteRenderer)locks[i].renderer).color;
				((SpriteRenderer)locks[i].renderer).color = new Color(col.r, col.g, col.b, col.a+fading*0.1f);
			}
		}
	}


	private void Scroll(float speed){
		if (colors[0].transform.position.y <= -3 && speed < 0){
			for (int i = 0; i < this.texts.Length; i++){
				float ycenter = -3.5f-2*i;
				texts[i].transform.position = new Vector3(texts[i].transform.position.x, ycenter);
				colors[i].transform.position = new Vector3(colors[i].transform.position.x, ycenter+0.5f);
			}
			return;
		}
		if (colors[colors.Length-1].transform.position.y >= 3 && speed > 0){
			for (int i = texts.Length-1; i >= 0; i--){
				float ycenter = 8.5f-2*i;
				texts[i].transform.position = new Vector3(texts[i].transform.position.x, ycenter);
				colors[i].transform.position = new Vector3(colors[i].transform.position.x, ycenter+0.5f);
			}
			return;
		}
		for (int i = 0; i < this.texts.Length; i++){
			texts[i].transform.Translate(Vector2.up*speed);
			colors[i].transform.Translate(Vector2.up*speed);
		}
	}

	/// <summary>
	/// Tints every level button in the set colour and shows the checkboxes for levels levelPlus+1
	/// to levelPlus+10, so finishedLevels must hold at least levelPlus+10 entries.
	/// </summary>
	private void SetColors(Color color, bool activate, int levelPlus){
		for (int i = 0; i < this.levels.Length; i++){
			((SpriteRenderer)this.levels[i].renderer).color = color;
			this.levels[i].SetActive(activate);
		}

		for (int i = 0; i < 10; i++){
			checkBoxes[i].SetActive(StaticVars.finishedLevels[i+levelPlus]);
		}
	}

	void OnApplicationQuit(){
		PlayerPrefs.Save();
	}
}
