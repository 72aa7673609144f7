/*
 * Resizes and repositions the board and screen elements once, at Awake, by the main camera's
 * aspect ratio, then removes itself. Every branch sets StaticVars.boardFieldPosy and most also
 * call Scale, which grows the game and board objects and stores the increment in StaticVars.scaley
 * for LevelTransitions to reuse.
 */
using UnityEngine;

public class SetScale : MonoBehaviour 
{
	//Objects
	private GameObject gameObjects;
	private GameObject topScreen;
	private GameObject background;
	private GameObject boardObjects;
	
	void Awake()
	{
		gameObjects = GameObject.FindGameObjectWithTag("GameObjects");
		topScreen = GameObject.FindGameObjectWithTag("TopScreen");
		background = GameObject.FindGameObjectWithTag("Background");
		boardObjects = GameObject.FindGameObjectWithTag("BoardObjects");

		// Only exactly these aspect values match the equality branches.
		if(Camera.main.aspect == 0.625f)
		{
			Scale();
			topScreen.transform.localPosition = new Vector3(topScreen.transform.position.x, -0.77f);
			background.transform.localPosition = new Vector3(background.transform.position.x, 0.55f);
			StaticVars.boardFieldPosy = 1.7f;
			boardObjects.transform.localPosition = new Vector3(8f, StaticVars.boardFieldPosy);
		}
		else if(Camera.main.aspect == 0.6f)
		{
			Scale();
			topScreen.transform.localPosition = new Vector3(topScreen.transform.position.x, -0.5f);
			background.transform.localPosition = new Vector3(background.transform.position.x, 0.449f);
			StaticVars.boardFieldPosy = 1.531f;
			boardObjects.transform.localPosition = new Vector3(8f, StaticVars.boardFieldPosy);
		}
		else if(Camera.main.aspect >= 0.5620609f && Camera.main.aspect <= 0.5626881f)
		{
			Scale();
			StaticVars.boardFieldPosy = 1f;
			topScreen.transform.position = new Vector3(topScreen.transform.position.x, -0.2f);
		}
		else if(Camera.main.aspect <= 0.5859375f)
		{
			Scale();
			topScreen.transform.localPosition = new Vector3(topScreen.transform.position.x, -0.2f);
			StaticVars.boardFieldPosy = 1.02f;
			boardObjects.transform.localPosition = new Vector3(8f, StaticVars.boardFieldPosy);
		}
		else if(Camera.main.aspect == 0.5857573f)
		{
			Scale();
			topScreen.transform.localPosition = new Vector3(topScreen.transform.position.x, -0.2f);
			StaticVars.boardFieldPosy = 1.02f;
			boardObjects.transform.localPosition = new Vector3(8f, StaticVars.boardFieldPosy);
		}
		else
		{
			StaticVars.boardFieldPosy = 1f;
			topScreen.transform.position = new Vector3(topScreen.transform.position.x, -0.2f);
		}
		
		// Awake runs before any Start in the loaded scene, so LevelTransitions.Start reads the
		// values set here.
		Destroy(this);
	}
	
	private void Scale()
	{
		// size is the pixel distance from world x 4 to the right screen edge; scalePerPixel is
		// 0.25 divided by the pixels per world unit, so a 100-pixel margin at 100 pixels per unit
		// adds 0.25 to the scale.
		float size = Screen.width - camera.WorldToScreenPoint(new Vector3(4, 0)).x;
		float scalePerPixel = 0.25f / (camera.WorldToScreenPoint(new Vector3(1, 0)).x - camera.WorldToScreenPoint(new Vector3(0, 0)).x);
		Vector3 scale = new Vector3(size * scalePerPixel, size * scalePerPixel, 0);
		gameObjects.transform.localScale += scale;
		boardObjects.transform.localScale += scale;

		StaticVars.scaley = scale.y;
	}
}
