/*
 * Moves a single coloured block in 0.2-unit steps and records the reverse of each move so it can
 * be stepped back. CheckMovement decides whether the block may move in a direction by casting a
 * short ray on the BoardCollisions layer and following chains of same-tagged blocks.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class MovementControl : MonoBehaviour {

	protected List<Vector2> oldPositions;
	public Color col; //setted on each block's inspector. Yellow, Blue, Red, Green

	// Use this for initialization
	void Start () {
		oldPositions = new List<Vector2>(50);
		renderer.material.color = col;
	}

	public virtual void AddMoveHistory(Vector2 moveDirection){
		// Stored negated so that the undo Move() can translate by it directly.
		oldPositions.Add(-moveDirection);
	}

	public virtual void Move(Vector2 moveDirection){
		transform.Translate(moveDirection * 0.2f);
		// Rounding to one decimal keeps repeated 0.2 steps from drifting off the grid through
		// float error.
		transform.localPosition = new Vector3((float)Math.Round(transform.localPosition.x, 1), (float)Math.Round(transform.localPosition.y, 1));
	}

	public virtual void Move(){
		// Steps back along the newest recorded direction without removing it;
		// RemoveLastMovePosition drops it separately.
		transform.Translate(oldPositions[oldPositions.Count-1] * 0.2f);
		transform.localPosition = new Vector3((float)Math.Round(transform.localPosition.x, 1), (float)Math.Round(transform.localPosition.y, 1));
	}

	public virtual void RemoveLastMovePosition(){
		if (oldPositions.Count > 0){
			oldPositions.RemoveAt(oldPositions.Count-1);
		}
	}

	public virtual bool CheckMovement(Vector2 direction){
		Vector2 center = Vector2.zero;
		
		if (direction == Vector2.up){
			center = new Vector2(transform.position.x, transform.position.y + 0.5f);
		}else if (direction == -Vector2.up){
			center = new Vector2(transform.position.x, transform.position.y - 0.5f);
		}else if (direction == Vector2.right){
			center = new Vector2(transform.position.x + 0.5f, transform.position.y);
		}else if (direction == -Vector2.right){
			center = new Vector2(transform.position.x - 0.5f, transform.position.y);
		}

		// The ray starts at the block's edge, half a unit from its centre, and reaches half a unit
		// further.
		RaycastHit2D hit = Physics2D.Raycast(center, direction, 0.5f, 1<<LayerMask.NameToLayer("BoardCollisions"));
		if (hit.collider != null){
			if (hit.collider.tag == "Border" || hit.collider.tag == "HistoryArrow" || hit.collider.tag == "Block"){
				return false;
			}
			// A same-tagged neighbour moves with this block, so the answer is whether that
			// neighbour can move, checked recursively along the chain.
			if (hit.collider.tag == tag){
				return hit.collider.gameObject.GetComponent<MovementControl>().CheckMovement(direction);
			}
			if (hit.collider.tag == "Red" || hit.collider.tag == "Blue" || hit.collider.tag == "Yellow" || hit.collider.tag == "Green"){
				return false;
			}
		}

		return true;
	}
}
