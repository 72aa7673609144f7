using UnityEngine;

public class FirstScreenController : MonoBehaviour {

	public GUIText colorphile;
	public GUIText tapToSelect;
	public GUIText cretedBy;

	// Use this for initialization
	void Start () {
		// Font sizes scale with the shorter screen side, so they stay the same relative size in
		// portrait and landscape.
		colorphile.fontSize = Mathf.Min(Screen.width, Screen.height) / 5;
		tapToSelect.fontSize = Mathf.Min(Screen.width, Screen.height) / 10;
		cretedBy.fontSize = Mathf.Min(Screen.width, Screen.height) / 17;
	}
	
	// Update is called once per frame
	void Update () {
		// Any touch leaves the first screen.
		if (Input.touches.Length > 0)
		{
			Application.LoadLevel("MainMenu");
		}
	}
}
