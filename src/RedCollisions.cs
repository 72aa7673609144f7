/*
 * Steers Red by arrow tiles and tracks its finish and colour-block contact. Entering an Arrow tile
 * while the motor is not backing sets a pending direction, rotates the arrow child and pushes the
 * tag onto directionChangeHistory. Update applies the pending direction to RedMovement only once
 * MoveMotor stops moving, so a step in progress keeps its heading. Leaving that same tile while
 * backing restores the previous heading. RedFinish adjusts StaticVars.colorCount, and
 * ColorBlockRed sets colorBlockStay while Red overlaps it.
 */
using UnityEngine;
using System.Collections.Generic;

public class RedCollisions : CollisionControl {
	
	private Transform arrowTransform;
	private string startDirection;
	private List<string> directionChangeHistory;
	private RedMovement redMovement;
	
	/// <summary>
	/// Holds the pending direction, which stays Vector2.zero until the first arrow tile, so Update
	/// changes nothing before then.
	/// </summary>
	private Vector2 direction;

	void Start () 
	{
		redMovement = GetComponent<RedMovement>();
		
		arrowTransform = transform.FindChild("arrow");
		
		directionChangeHistory = new List<string>(10);
		
		// The history is seeded with the starting heading written as an arrow tag, so undoing the
		// first arrow has a heading to restore; a piece facing up seeds "ArrowUp".
		if(redMovement.direction == Vector2.up) directionChangeHistory.Add("ArrowUp");
		else if(redMovement.direction == -Vector2.up) directionChangeHistory.Add("ArrowDown");
		else if(redMovement.direction == Vector2.right) directionChangeHistory.Add("ArrowRight");
		else if(redMovement.direction == -Vector2.right) directionChangeHistory.Add("ArrowLeft");
	}
	
	void Update()
	{
		if(!moveMotor.IsMoving() && direction != Vector2.zero)
			redMovement.direction = direction;
	}
	
	void OnTriggerEnter2D(Collider2D coll)
	{
		if(coll.tag.StartsWith("Arrow"))
		{
			CheckDirectionHistory(coll.tag);
		}
		else if(coll.tag == "RedFinish")
		{
			StaticVars.colorCount --;
		}
		else if(coll.tag == "ColorBlockRed")
		{
			colorBlockStay = true;
		}
	}
	
	void OnTriggerExit2D(Collider2D coll)
	{
		if(coll.tag.StartsWith("Arrow"))
		{
			CheckDirectionHistoryExit(coll.tag);
		}
		else if(coll.tag == "RedFinish")
		{
			StaticVars.colorCount ++;
		}
		else if(coll.tag == "ColorBlockRed")
		{
			colorBlockStay = false;
		}
	}
	
	private void CheckDirectionHistory(string tag)
	{
		if(!moveMotor.IsBacking())
		{
			ChangeDirection(tag);
			directionChangeHistory.Add(tag);
		}
	}
	
	private void CheckDirectionHistoryExit(string tag)
	{
		// The Count > 1 check keeps the seeded entry. Only the tile that set the latest heading
		// can undo it, and only while backing.
		if(directionChangeHistory.Count > 1 && directionChangeHistory[directionChangeHistory.Count - 1] == tag && moveMotor.IsBacking())
		{
			ChangeDirection(directionChangeHistory[directionChangeHistory.Count - 2]);
			directionChangeHistory.RemoveAt(directionChangeHistory.Count - 1);
		}
	}
	
	private void ChangeDirection(string tag)
	{
		switch(tag)
		{
		case "ArrowUp":
			direction = Vector2.up;
			arrowTransform.rotation = Quaternion.Euler(new Vector3(0, 0, 270));
			break;
		case "ArrowDown":
			direction = -(Vector2.up);
			arrowTransform.rotation = Quaternion.Euler(new Vector3(0, 0, 90));
			break;
		case "ArrowRight":
			direction = Vector2.right;
			arrowTransform.rotation = Quaternion.Euler(new Vector3(0, 0, 180));
			break;
		case "ArrowLeft":
			direction = -(Vector2.right);
			// Zero rotation goes with left, so the arrow sprite points left when it is not
			// rotated.
			arrowTransform.rotation = Quaternion.Euler(Vector3.zero);
			break;
		}
	}
}
