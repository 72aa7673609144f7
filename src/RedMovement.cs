/*
 * Moves Red along its own direction in 0.2-unit steps, pushing a straight line of Block objects.
 * CheckMovement clears blocks and fills it with the blocks to push, and Move(Vector2) then
 * translates Red and each block. Undo mirrors BlueMovement: AddMoveHistory stores the reversed
 * step and the farthest pushed block, Move() replays the step and rebuilds the line, and
 * RemoveLastMovePosition drops the entry.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class RedMovement : MovementControl {

	/// <summary>
	/// Holds the blocks the current step pushes, nearest first.
	/// </summary>
	private List<GameObject> blocks;
	/// <summary>
	/// Holds one entry per step: the farthest pushed block, or null when nothing was pushed.
	/// </summary>
	private List<GameObject> blocksHistory;

	public Vector2 direction;

	void Awake () 
	{
		blocks = new List<GameObject>(9);
		blocksHistory = new List<GameObject>(50);
	}

	public override void AddMoveHistory(Vector2 moveDirection)
	{
		oldPositions.Add(-moveDirection);

		if(blocks.Count > 0)
			blocksHistory.Add(blocks[blocks.Count - 1]);
		else
			blocksHistory.Add(null);
	}

	public override void Move(Vector2 moveDirection)
	{
		// The step uses the field direction, not the argument; the two are equal whenever
		// CheckMovement has passed.
		transform.Translate(direction * 0.2f);
		transform.localPosition = new Vector3((float)Math.Round(transform.localPosition.x, 1), (float)Math.Round(transform.localPosition.y, 1));

		if(blocks != null)
		{
			for(int i = 0; i < blocks.Count; i ++)
			{
				blocks[i].transform.Translate(direction * 0.2f);
				
				blocks[i].transform.localPosition = new Vector3((float)Math.Round(blocks[i].transform.localPosition.x, 1), (float)Math.Round(blocks[i].transform.localPosition.y, 1));

			}
		}
	}

	public override void Move()
	{
		transform.Translate(oldPositions[oldPositions.Count - 1] * 0.2f);
		transform.localPosition = new Vector3((float)Math.Round(transform.localPosition.x, 1), (float)Math.Round(transform.localPosition.y, 1));

		// A null entry means no block was pushed, so only Red moves back.
		if(blocksHistory[blocksHistory.Count - 1] != null)
		{
			// The line is rebuilt from the recorded farthest block by raycasting back toward Red;
			// the result of Blocks is ignored.
			if(blocks.Count <= 0)
			{
				blocks.Add(blocksHistory[blocksHistory.Count - 1]);
				Blocks(oldPositions[oldPositions.Count - 1]);
			}

			for(int i = blocks.Count - 1; i >= 0; i --)
			{
				blocks[i].transform.Translate(oldPositions[oldPositions.Count - 1] * 0.2f);
			
				blocks[i].transform.localPosition = new Vector3((float)Math.Round(blocks[i].transform.localPosition.x, 1), (float)Math.Round(blocks[i].transform.localPosition.y, 1));
			}
		}
	}

	public override void RemoveLastMovePosition()
	{
		base.RemoveLastMovePosition();

		if(blocksHistory.Count > 0)
			blocksHistory.RemoveAt(blocksHistory.Count - 1);

		blocks.Clear();
	}

	public override bool CheckMovement(Vector2 direction)
	{
		blocks.Clear();

		// Red may step only along its current heading, which RedCollisions sets.
		if(this.direction != direction)
			return false;

		RaycastHit2D ray = Physics2D.Raycast(GetPos(direction, transform.position), direction, 0.5f, 1 << LayerMask.NameToLayer("BoardCollisions"));
		
		if(ray.collider != null)
		{
			if(ray.collider.tag == "Border" || ray.collider.tag == "HistoryArrow")
				return false;
			else if(ray.collider.tag == "Block")
			{
				blocks.Add(ray.collider.gameObject);
				RaycastHit2D ray2 = Physics2D.Raycast(GetPos(direction, blocks[blocks.Count - 1].transform.position), direction, 0.5f, 1 << LayerMask.NameToLayer("BoardCollisions"));

				// A single block followed by empty space passes by falling through to the final
				// true, and a block followed by anything but another block fails. For two blocks,
				// Blocks recasts from the first one, adding the second and any beyond it.
				if(ray2.collider != null)
					return ray2.collider.tag == "Block" && Blocks(direction);
			}
			else if(ray.collider.tag == this.tag)
				return ray.collider.gameObject.GetComponent<MovementControl>().CheckMovement(direction);
			else if(ray.collider.tag == "Red" || ray.collider.tag == "Blue" || ray.collider.tag == "Yellow" || ray.collider.tag == "Green")
				return false;
		}

		return true;
	}

	/// <summary>
	/// Returns true when the line of blocks ends in empty space, and false when it ends on anything
	/// else.
	/// </summary>
	private bool Blocks(Vector2 direction)
	{
		RaycastHit2D ray = Physics2D.Raycast(GetPos(direction, blocks[blocks.Count - 1].transform.position), direction, 0.5f, 1 << LayerMask.NameToLayer("BoardCollisions"));
		
		if(ray.collider != null)
		{
			if(ray.collider.tag == "Block")
			{
				blocks.Add(ray.collider.gameObject);
				return Blocks(direction);
			}
			else
				return false;
		}

		return true;
	}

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
