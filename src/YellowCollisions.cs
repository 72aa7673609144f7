/*
 * Tracks Yellow's finish, colour-block and Reverse-tile contact. Finish tiles adjust the shared
 * StaticVars.colorCount, and ColorBlockYellow sets colorBlockStay while Yellow overlaps it. Each
 * Reverse tile sets its matching greenReverse field to -1 and shows its arrow while Yellow is on
 * it, then restores 1 and hides the arrow on exit.
 */
using UnityEngine;

public class YellowCollisions : CollisionControl {

	public GameObject arrowRight, arrowLeft, arrowTop, arrowDown;
	/// <summary>
	/// Each field holds 1 or -1, and overlapping two different Reverse tiles sets both of their
	/// fields.
	/// </summary>
	public int greenReverseTop = 1, greenReverseDown = 1, greenReverseRight = 1, greenReverseLeft = 1;

	void Update()
	{
	}

	void OnTriggerEnter2D(Collider2D coll)
	{
		if(coll.tag == "YellowFinish")
		{
			StaticVars.colorCount --;
		}
		else if(coll.tag == "ColorBlockYellow")
		{
			colorBlockStay = true;
		}
		else if(coll.tag.Contains("Reverse"))
		{
			switch(coll.tag)
			{
			case "ReverseTop":
				greenReverseTop = -1;
				arrowTop.SetActive(true);
				break;
			case "ReverseLeft":
				greenReverseLeft = -1;
				arrowLeft.SetActive(true);
				break;
			case "ReverseRight":
				greenReverseRight = -1;
				arrowRight.SetActive(true);
				break;
			case "ReverseDown":
				greenReverseDown = -1;
				arrowDown.SetActive(true);
				break;
			}
		}
	}

	void OnTriggerExit2D(Collider2D coll)
	{
		if(coll.tag == "YellowFinish")
		{
			StaticVars.colorCount ++;
		}
		else if(coll.tag == "ColorBlockYellow")
		{
			colorBlockStay = false;
		}
		else if(coll.tag.Contains("Reverse"))
		{
			switch(coll.tag)
			{
			case "ReverseTop":
				greenReverseTop = 1;
				arrowTop.SetActive(false);
				break;
			case "ReverseLeft":
				greenReverseLeft = 1;
				arrowLeft.SetActive(false);
				break;
			case "ReverseRight":
				greenReverseRight = 1;
				arrowRight.SetActive(false);
				break;
			case "ReverseDown":
				greenReverseDown = 1;
				arrowDown.SetActive(false);
				break;
			}
		}
	}
}
