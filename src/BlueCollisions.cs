/*
 * Tracks Blue's contact with its finish tile and with Reverse tiles. Entering a BlueFinish tile
 * decrements the shared StaticVars.colorCount, and leaving it increments the count again. A
 * Reverse tile switches the axis that BlueMovement accepts, through direction1 and direction2, and
 * swaps which arrow sprite is shown. reverseID names the one tile that currently owns that switch.
 * When the owning tile is left, the axis flips to the other one unless alreadySet says it already
 * matched, and the claim is released so that OnTriggerStay2D can hand it to a tile Blue still
 * overlaps.
 */
using UnityEngine;

public class BlueCollisions : CollisionControl {

	public BlueMovement blueMovement;
	public GameObject arrowsVertical, arrowsHorizontal;
	/// <summary>
	/// Set to true when the axis already matched the tile at the moment it was claimed, which tells
	/// OnTriggerExit2D to leave the axis alone. It is written only in the Reverse cases, so its
	/// value carries over from the last claim.
	/// </summary>
	private bool alreadySet = false;

	/// <summary>
	/// Instance ID of the Reverse tile that controls Blue's axis, with int.MinValue meaning no tile
	/// does.
	/// </summary>
	private int reverseID = int.MinValue;

	void OnTriggerEnter2D(Collider2D coll)
	{
		if(coll.tag == "BlueFinish")
		{
			StaticVars.colorCount --;
		}
		else if(coll.tag.Contains("Reverse"))
		{
			// A tile is claimed only while no other tile holds the claim. Of two overlapping tiles
			// the second waits until the first exits, and then OnTriggerStay2D claims it.
			if(reverseID == int.MinValue)
			{
				switch(coll.tag)
				{
				case "ReverseTop":

					// If the axis already matches the tile, alreadySet stops the exit from
					// flipping it back; returning here also leaves reverseID unset.
					if(arrowsVertical.activeSelf)
					{
						alreadySet = true;
						return;
					}
					else
						alreadySet = false;

					// direction1 and direction2 are the only two directions that
					// BlueMovement.CheckMovement lets through. After this case, only Vector2.up
					// and -Vector2.up pass.
					blueMovement.direction2 = -Vector2.up;
					blueMovement.direction1 = Vector2.up;
					
					arrowsVertical.SetActive(true);
					arrowsHorizontal.SetActive(false);

					break;
					
				case "ReverseLeft":
					
					if(arrowsHorizontal.activeSelf)
					{
						alreadySet = true;
						return;
					}
					else
						alreadySet = false;

					blueMovement.direction2 = -Vector2.right;
					blueMovement.direction1 = Vector2.right;
					
					arrowsHorizontal.SetActive(true);
					arrowsVertical.SetActive(false);
					
					break;
					
				case "ReverseRight":

					// Unlike the other cases this one does not return, so reverseID is still
					// recorded when the axis already matched.
					if(arrowsHorizontal.activeSelf)
						alreadySet = true;
					else
					{
						alreadySet = false;
						
						blueMovement.direction2 = -Vector2.right;
						blueMovement.direction1 = Vector2.right;
						
						arrowsHorizontal.SetActive(true);
						arrowsVertical.SetActive(false);
					}
					
					break;
					
				case "ReverseDown":
					
					if(arrowsVertical.activeSelf)
					{
						alreadySet = true;
						return;
					}
					else
						alreadySet = false;

					blueMovement.direction2 = -Vector2.up;
					blueMovement.direction1 = Vector2.up;
					
					arrowsVertical.SetActive(true);
					arrowsHorizontal.SetActive(false);
					
					break;
				}

				// Recording the claiming tile makes sure that only its exit restores the axis.
				reverseID = coll.gameObject.GetInstanceID();
			}
		}
	}

	/// <summary>
	/// Repeats the entry logic so a tile is claimed after the previous one releases reverseID while
	/// Blue still overlaps it.
	/// </summary>
	void OnTriggerStay2D(Collider2D coll)
	{
		if(coll.tag.Contains("Reverse"))
		{
			if(reverseID == int.MinValue)
			{
				switch(coll.tag)
				{
				case "ReverseTop":

					if(arrowsVertical.activeSelf)
					{
						alreadySet = true;
						return;
					}
					else
						alreadySet = false;
					
					blueMovement.direction2 = -Vector2.up;
					blueMovement.direction1 = Vector2.up;
					
					arrowsVertical.SetActive(true);
					arrowsHorizontal.SetActive(false);
					
					break;
					
				case "ReverseLeft":
					
					if(arrowsHorizontal.activeSelf)
					{
						alreadySet = true;
						return;
					}
					else
						alreadySet = false;
					
					blueMovement.direction2 = -Vector2.right;
					blueMovement.direction1 = Vector2.right;
					
					arrowsHorizontal.SetActive(true);
					arrowsVertical.SetActive(false);
					
					break;
					
				case "ReverseRight":
					
					if(arrowsHorizontal.activeSelf)
						alreadySet = true;
					else
					{
						alreadySet = false;
						
						blueMovement.direction2 = -Vector2.right;
						blueMovement.direction1 = Vector2.right;
						
						arrowsHorizontal.SetActive(true);
						arrowsVertical.SetActive(false);
					}
					
					break;
					
				case "ReverseDown":
					
					if(arrowsVertical.activeSelf)
					{
						alreadySet = true;
						return;
					}
					else
						alreadySet = false;
					
					blueMovement.direction2 = -Vector2.up;
					blueMovement.direction1 = Vector2.up;
					
					arrowsVertical.SetActive(true);
					arrowsHorizontal.SetActive(false);
					
					break;
				}
				
				reverseID = coll.gameObject.GetInstanceID();
			}
		}
	}
	
	void OnTriggerExit2D(Collider2D coll)
	{
		if(coll.tag == "BlueFinish")
		{
			StaticVars.colorCount ++;
		}
		else if(coll.tag.Contains("Reverse"))
		{
			// Only the tile recorded in reverseID may restore the axis; exits from other Reverse
			// tiles are ignored.
			if(reverseID == coll.gameObject.GetInstanceID())
			{
				switch(coll.tag)
				{
				case "ReverseTop":
					
					// Each exit switches to the axis opposite the tile's own. Top and Down tiles
					// return Blue to horizontal, and Left and Right tiles return it to vertical.
					if(!alreadySet)
					{
						blueMovement.direction2 = -Vector2.right;
						blueMovement.direction1 = Vector2.right;
						
						arrowsVertical.SetActive(false);
						arrowsHorizontal.SetActive(true);
					}
					break;
					
				case "ReverseLeft":
					
					if(!alreadySet)
					{		
						blueMovement.direction2 = -Vector2.up;
						blueMovement.direction1 = Vector2.up;
						
						arrowsHorizontal.SetActive(false);
						arrowsVertical.SetActive(true);
					}
					break;
					
				case "ReverseRight":
					
					if(!alreadySet)
					{		
						blueMovement.direction2 = -Vector2.up;
						blueMovement.direction1 = Vector2.up;
						
						arrowsHorizontal.SetActive(false);
						arrowsVertical.SetActive(true);
					}
					break;
					
				case "ReverseDown":

					if(!alreadySet)
					{
						blueMovement.direction2 = -Vector2.right;
						blueMovement.direction1 = Vector2.right;
					
						arrowsVertical.SetActive(false);
						arrowsHorizontal.SetActive(true);
					}
					break;
				}
			
				// Releasing the claim lets OnTriggerStay2D give it to another tile Blue still
				// overlaps.
				reverseID = int.MinValue;
			}
		}
	}
}
