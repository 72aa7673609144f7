/*
 * Slides a level board in from the right over ten frames, then discards it unless it is the level
 * in play. Start calls Move to disable the border colliders and lock swiping, then places the
 * board at x 8 and the shared vertical position and grows its scale by the shared offset.
 */
using UnityEngine;
using System;

public class LevelTransitions : MonoBehaviour 
{
	private int step;
	private GameObject[] borders;

	void Start()
	{
		borders = GameObject.FindGameObjectsWithTag("Border");
		Move();
		transform.localPosition = new Vector3(8f , StaticVars.boardFieldPosy);
		transform.localScale += new Vector3(StaticVars.scaley, StaticVars.scaley);
	}

	void Update()
	{
		// Ten steps of 0.8 cover the starting x of 8; rounding x to one decimal keeps float error
		// from building up, and step 11 only re-enables the border colliders.
		if(step < 11)
		{
			step++;
			if(step != 11)
			{
				transform.Translate(-Vector2.right*0.8f);
				transform.localPosition = new Vector3((float)Math.Round(transform.localPosition.x, 1), transform.localPosition.y);

				if(step == 10)
				{
					SwipeControl swipeControl = transform.FindChild("SwipeControl").GetComponent<SwipeControl>();
					swipeControl.transform.localPosition = Vector2.zero;
					swipeControl.isLoading = false;

					// Keeps the object named as the tutorial level, or, with no tutorial, the one
					// whose numeric name equals currentLevel; Int32.Parse throws on a non-numeric
					// name.
					if(name != StaticVars.tutorialLevel && StaticVars.tutorialLevel != string.Empty)
					{
						Destroy(gameObject);
					}
					else if(StaticVars.tutorialLevel == string.Empty)
					{
						int i = Int32.Parse(name);
						if(i != StaticVars.currentLevel)
						{
							Destroy(gameObject);
						}
					}
				}
			}
			else
			{
				for(int i = 0; i < borders.Length; i++)
				{
					borders[i].collider2D.enabled = true;
				}
			}
		}
	}

	public void Move()
	{
		step = 0;

		for(int i = 0; i < borders.Length; i++)
		{
			borders[i].collider2D.enabled = false;
		}

		transform.FindChild("SwipeControl").GetComponent<SwipeControl>().isLoading = true;
	}
}
