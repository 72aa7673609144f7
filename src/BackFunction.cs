/*
 * Keeps an undo history of board moves and handles the board's touch controls. Each move adds a
 * colour letter to colorTypes and a tinted arrow to historyArrows, two lists kept the same length.
 * Back pops the newest entry of both and queues every block of that colour on the MoveMotor.
 * Tapping an older arrow starts a rewind that Update runs one undo per frame while MoveMotor is
 * idle.
 */
using UnityEngine;
using System.Collections.Generic;

public class BackFunction : MonoBehaviour {

	/// <summary>
	/// One letter per move, Y, B, R or G; entry i matches historyArrows[i].
	/// </summary>
	private List<char> colorTypes;
	public GameObject historyArrow;
	public List<GameObject> historyArrows;
	private GameObject history;
	private MoveMotor moveMotor;
	private int max;
	private bool backing;
	private int index;
	private float instX;
	public TextMesh text;
	

	public bool Backing
	{
		get {return backing;}

	}

	// Use this for initialization
	void Start () {
		colorTypes = new List<char>(50);
		historyArrows = new List<GameObject>(50);
		history = GameObject.FindGameObjectWithTag("History");
		moveMotor = GameObject.FindGameObjectWithTag("Board").GetComponent<MoveMotor>();
		instX = history.transform.TransformPoint(3.5f, 0 ,0).x ;
	}
	
	// Update is called once per frame
	void Update () {

		if (backing){
			if (!this.moveMotor.IsMoving()){
				// Rewinds from index down to max inclusive: with six arrows, a tap on arrow 3
				// undoes entries 5, 4 and 3 on successive idle frames.
				if (index >= max){
					switch(colorTypes[index]){
								case 'Y':
									Back("Yellow");
									break;
								case 'B':
									Back("Blue");
									break;
								case 'R':
									Back("Red");
									break;
								case 'G':
									Back("Green");
									break;
								
							}
					index--;
					return;
				}else{
					index = -1;
					backing = false;
				}
			}
		}


		if (Input.touches.Length > 0 && !StaticVars.fading)
		{
			Touch touch = Input.GetTouch(0);
			
			if (touch.phase == TouchPhase.Began)
			{
				//Check the touch if hit or not
				Vector2 pos = Camera.main.ScreenToWorldPoint(touch.position);
				Collider2D col = Physics2D.OverlapPoint(pos);
				//if touch hit something
				if (col != null)
				{
					if (col.tag == tag && colorTypes.Count > 0 && !moveMotor.IsMoving() && !StaticVars.tutorialStopBack){
						switch(colorTypes[colorTypes.Count-1]){
							case 'Y':
								Back("Yellow");
								break;
							case 'B':
								Back("Blue");
								break;
							case 'R':
								Back("Red");
								break;
							case 'G':
								Back("Green");
								break;
						}
					}else if ((col.tag == "Menu" || Input.GetKeyDown(KeyCode.Escape)) && !StaticVars.tutorialStopMove){
						StaticVars.lastColorTag = null;
						StaticVars.tutorialLevel = string.Empty;
						StaticVars.currentLevel = 0;

						PlayerPrefs.Save();

						Application.LoadLevel("MainMenu");
					}else if (col.tag == "HistoryArrow" && !moveMotor.IsMoving() && !StaticVars.tutorialStopBack){
						// Arrows are named by their list position, so the name is the rewind
						// target; a name that fails to parse leaves backing false.
						backing = int.TryParse(col.name, out max);
						index = historyArrows.Count - 1;
					}else if (col.tag == "Restart" && !StaticVars.tutorialStopMove){
						// Rebuilds the level from the tutorial scene by name if a tutorial is
						// active, otherwise from the numbered level.
						Destroy(GameObject.FindGameObjectWithTag("BoardObjects"));
						ClearAll();
						if (StaticVars.tutorialLevel != string.Empty)
							Application.LoadLevelAdditive(StaticVars.tutorialLevel);
						else
							Application.LoadLevelAdditive(StaticVars.currentLevel);

						text.text = "0";
					}
				}
			}	
		}else if (Input.GetKeyDown(KeyCode.Escape) && !StaticVars.tutorialStopBack){
			StaticVars.lastColorTag = null;
			StaticVars.tutorialLevel = string.Empty;
			StaticVars.currentLevel = 0;

			PlayerPrefs.Save();

			Application.LoadLevel("MainMenu");
		}
	}

	public void AddColorType(char type){
		if (colorTypes == null)
			colorTypes = new List<char>(50);
		colorTypes.Add(type);
	}

	public void InstantiateHistoryArrow(Vector2 moveDirection, Color color){
		Quaternion quat = new Quaternion();
		
		if (moveDirection == Vector2.up){
			quat = Quaternion.Euler(0,0,270);
		}else if (moveDirection == -Vector2.up){
			quat = Quaternion.Euler(0,0,90);
		}else if (moveDirection == Vector2.right){
			quat = Quaternion.Euler(0,0,180);
		}
		GameObject go = (GameObject)Instantiate(historyArrow, new Vector3(instX, this.history.transform.position.y), quat);
		go.transform.parent = this.history.transform;
		go.GetComponent<SpriteRenderer>().color = color;
		// Named with the count before adding, so each name equals the arrow's index in
		// historyArrows.
		go.name = ""+this.historyArrows.Count;
		historyArrows.Add(go);
		ChangeHistoryArrowsOpacity(-1);
		moveMotor.SetMovement(-Vector2.right);

		if (text != null)
			text.text = ""+historyArrows.Count;
	}

	/// <summary>
	/// Shifts alpha by 0.09 per unit of change, and scale by a quarter of that, on the older arrows
	/// but never the newest. Adding passes -1 and undoing passes +1, so the two cancel. Above eight
	/// arrows only indices Count-7 to Count-2 change: with ten arrows, 3 to 8.
	/// </summary>
	private void ChangeHistoryArrowsOpacity(int change){
		int from = 0;
		if (historyArrows.Count > 8)
			from = historyArrows.Count - 7;
		float fading = 0.09f * change;
		for (int i = historyArrows.Count - 2; i >= from; i--){
			Color col = this.historyArrows[i].GetComponent<SpriteRenderer>().color;
			this.historyArrows[i].GetComponent<SpriteRenderer>().color = new Color(col.r, col.g, col.b, col.a+fading);
			this.historyArrows[i].transform.localScale += new Vector3(fading/4, fading/4);
		}
	}

	/// <summary>
	/// Both history lists must be non-empty. Every object tagged with the colour is queued on the
	/// MoveMotor before the newest entry is removed.
	/// </summary>
	private void Back(string colorTag){
		GameObject[] colors = GameObject.FindGameObjectsWithTag(colorTag);
		for (int i = 0; i < colors.Length; i++){
			moveMotor.SetMovement(colors[i].GetComponent<MovementControl>());
		}
		ChangeHistoryArrowsOpacity(1);
		moveMotor.SetMovement(Vector2.right);
		Destroy(historyArrows[historyArrows.Count-1]);
		historyArrows.RemoveAt(historyArrows.Count-1);
		colorTypes.RemoveAt(colorTypes.Count - 1);

		if (text != null)
			text.text = ""+historyArrows.Count;
	}

	/// <summary>
	/// Also zeroes StaticVars.colorCount and stops any rewind; CheckFinishPositions calls it when
	/// loading the next level.
	/// </summary>
	public void ClearAll(){
		colorTypes.Clear();
		for (int i = 0; i< historyArrows.Count; i++){
			Destroy(historyArrows[i]);
		}
		historyArrows.Clear();
		text.text = "0";
		StaticVars.colorCount = 0;
		backing = false;
	}
}
