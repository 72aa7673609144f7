/*
 * Moves Blue in 0.2-unit steps and pushes chains of Red or Yellow pieces ahead of it.
 * CheckMovement runs before Move(Vector2); it clears colors and refills it with the pieces to
 * push, and Move(Vector2) then translates Blue and each listed piece. AddMoveHistory records the
 * reversed step in oldPositions and the farthest pushed piece in colorsHistory, one entry per
 * step. Move() with no argument replays the latest reversed step and rebuilds the pushed chain
 * from that entry. direction1 and direction2 limit Blue to one axis.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class BlueMovement : MovementControl {

	/// <summary>
	/// Holds the pieces the current step pushes, nearest first, and is cleared by CheckMovement and
	/// RemoveLastMovePosition.
	/// </summary>
	private List<GameObject> colors;
	/// <summary>
	/// Holds one entry per recorded step: the farthest pushed piece, or null when nothing was
	/// pushed.
	/// </summary>
	private List<GameObject> colorsHistory;

	public Vector2 direction1, direction2;

	void Awake () 
	{
		colors = new List<GameObject>(9);
		colorsHistory = new List<GameObject>(50);
	}

	public override void AddMoveHistory(Vector2 moveDirection)
	{
		// The step is stored negated so that undo can translate by it directly; a step of
		// Vector2.up stores -Vector2.up.
		oldPositions.Add(-moveDirection);

		if(colors.Count > 0)
			colorsHistory.Add(colors[colors.Count - 1]);
		else
			colorsHistory.Add(null);
	}
	
	public override void Move(Vector2 moveDirection)
	{
		transform.Translate(moveDirection * 0.2f);
		// Rounding to one decimal removes float drift from repeated 0.2 steps, so 0.6000001
		// becomes 0.6.
		transform.localPosition = new Vector3((float)Math.Round(transform.localPosition.x, 1), (float)Math.Round(transform.localPosition.y, 1));

		if(colors != null)
		{
			for(int i = 0; i < colors.Count; i ++)
			{
				colors[i].transform.Translate(moveDirection * 0.2f);

				colors[i].transform.localPosition = new Vector3((float)Math.Round(colors[i].transform.localPosition.x, 1), (float)Math.Round(colors[i].transform.localPosition.y, 1));
			}
		}
	}
	
	public override void Move()
	{
		transform.Translate(oldPositions[oldPositions.Count - 1] * 0.2f);
		transform.localPosition = new Vector3((float)Math.Round(transform.localPosition.x, 1), (float)Math.Round(transform.localPosition.y, 1));

		// A null entry means the step pushed nothing, so only Blue moves back.
		if(colorsHistory[colorsHistory.Count - 1] != null)
		{
			// The chain is rebuilt from the recorded farthest piece by raycasting along the
			// reversed step toward Blue, collecting the pieces lined up behind it. The return
			// value of Colors is ignored here.
			if(colors.Count <= 0)
			{
				colors.Add(colorsHistory[colorsHistory.Count - 1]);
				Colors(oldPositions[oldPositions.Count - 1]);
			}

			for(int i = colors.Count - 1; i >= 0; i --)
			{
				colors[i].transform.Translate(oldPositions[oldPositions.Count - 1] * 0.2f);

				colors[i].transform.localPosition = new Vector3((float)Math.Round(colors[i].transform.localPosition.x, 1), (float)Math.Round(colors[i].transform.localPosition.y, 1));
			}
		}
	}

	public override void RemoveLastMovePosition()
	{
		base.RemoveLastMovePosition();

		if(colorsHistory.Count > 0)
			colorsHistory.RemoveAt(colorsHistory.Count - 1);

		colors.Clear();
	}

	public override bool CheckMovement(Vector2 direction)
	{
		// Clearing first means a rejected check leaves no pieces queued to push.
		colors.Clear();
		
		if(direction1 != direction && direction2 != direction)
			return false;
		
		// GetPos starts the ray half a unit out, so the 0.5-long ray covers only the next cell.
		// For example, from (1,1) moving right it spans (1.5,1) to (2,1).
		RaycastHit2D ray = Physics2D.Raycast(GetPos(direction, transform.position), direction, 0.5f, 1 << LayerMask.NameToLayer("BoardCollisions"));
		
		if(ray.collider != null)
		{
			if(ray.collider.tag == "Border" || ray.collider.tag == "HistoryArrow" || ray.collider.tag == "Block")
				return false;
			else if(ray.collider.tag == "Red" || ray.collider.tag == "Yellow")
			{
				colors.Add(ray.collider.gameObject);
				RaycastHit2D ray2 = Physics2D.Raycast(GetPos(direction, colors[colors.Count - 1].transform.position), direction, 0.5f, 1 << LayerMask.NameToLayer("BoardCollisions"));
				
				if(ray2.collider != null)
				{
					// A single pushed piece may end in empty space, by the fall-through, or on
					// its own ColorBlock; a second piece continues the chain.
					if(ray2.collider.tag == "Red" || ray2.collider.tag == "Yellow")
					{
						colors.Add(ray2.collider.gameObject);
						return Colors(direction);
					}
					else if(ray2.collider.tag == "ColorBlock" + ray.collider.tag)
						return true;
					else
						return false;			
				}
			}
			else if(ray.collider.tag == this.tag)
				return ray.collider.gameObject.GetComponent<MovementControl>().CheckMovement(direction);
			else if(ray.collider.tag == "Red" || ray.collider.tag == "Blue" || ray.collider.tag == "Yellow" || ray.collider.tag == "Green")
				return false;
		}
		
		return true;
	}

	/// <summary>
	/// Extends colors one cell at a time. It returns true when the line ends in empty space or on
	/// the ColorBlock that matches the last piece's colour, and false on any other tag. It also
	/// returns false when the next piece rests on its ColorBlock but differs in colour from the
	/// piece before it.
	/// </summary>
	private bool Colors(Vector2 direction)
	{
		RaycastHit2D ray = Physics2D.Raycast(GetPos(direction, colors[colors.Count - 1].transform.position), direction, 0.5f, 1 << LayerMask.NameToLayer("BoardCollisions"));
		
		if(ray.collider != null)
		{
			if(ray.collider.tag == "Yellow" || ray.collider.tag == "Red")
			{
				if(ray.collider.gameObject.GetComponent<CollisionControl>().colorBlockStay && colors[colors.Count - 1].tag != ray.collider.tag)
					return false;

				colors.Add(ray.collider.gameObject);
				return Colors(direction);
			}
			else if(ray.collider.tag.Contains("ColorBlock"))
			{
				if(ray.collider.tag == "ColorBlock" + colors[colors.Count - 1].tag)
					return true;
				else
					return false;
			}
			else
				return false;
		}

		return true;
	}

	/// <summary>
	/// Gives the point half a unit from position in the given direction; any direction that is not
	/// one of the four axis directions yields Vector2.zero.
	/// </summary>
	private Vector2 GetPos(Vector2 direction, Vector2 position)
	{
		if(direction == Vector2.up)
			return new Vector2(position.x, position.y + 0.5f);
		else if(direction == -Vector2.up)
			return new Vector2(position.x, position.y - 0.5f);
		else if(direction == Vector2.right)
			return new Vector2(position.x + 0.5f, position.y);
		else if(direction == -Vector2.right)
			return new Vector2(position.x - 0.5f, position.y);
		else return Vector2.zero;
	}
}
