/*
 * Animates queued board pieces over five frames. Callers queue pieces with SetMovement(item,
 * direction) or SetMovement(item), then start the run with SetMovement() or
 * SetMovement(historyDir); each frame calls Move on every entry, and after the fifth frame it
 * calls Back on all entries if the first is backing, then clears the queue.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class MoveMotor : MonoBehaviour
{
	//Movilize all Squares
	private bool isMoving;
	/// <summary>
	/// Starts at 5 so nothing animates until a start call resets it to 0.
	/// </summary>
	private int step = 5;
	private Vector2 historyDir = Vector2.zero;

	private List<MoveInfo> moveInfo;

	public BackFunction backFunction;

	void Start()
	{
		moveInfo = new List<MoveInfo>(10);
	}

	void Update()
	{
		if(isMoving)
		{
			if(step < 5)
			{
				for(int i = 0; i < moveInfo.Count; i++)
				{
					moveInfo[i].Move();
				}

				// Shifts the newest history arrows by historyDir times 0.2, one unit over five
				// frames: nine arrows normally, eight when backing, or all of them if fewer exist.
				// historyDir is zero unless SetMovement(historyDir) set it, since the run's end
				// resets it.
				for (int i = backFunction.historyArrows.Count - 1; i >= 0; i--)
				{
					if(IsBacking())
					{
						if (i == backFunction.historyArrows.Count - 9)
						{
							break;
						}
					}
					else
					{
						if (i == backFunction.historyArrows.Count - 10)
						{
							break;
						}
					}
					backFunction.historyArrows[i].transform.Translate(historyDir * 0.2f, Space.World);
					backFunction.historyArrows[i].transform.localPosition = new Vector3((float)Math.Round(backFunction.historyArrows[i].transform.localPosition.x, 1), (float)Math.Round(backFunction.historyArrows[i].transform.localPosition.y, 1));
				}
				step++;
			}
			else
			{
				if(moveInfo.Count > 0)
				{
					if(moveInfo[0].IsBacking())
					{
						for(int i = 0; i < moveInfo.Count; i++)
						{
							moveInfo[i].Back();
						}
					}
				}
				
				moveInfo.Clear();
				historyDir = Vector2.zero;
				isMoving = false;
			}
		}
	}

	public void SetMovement(Vector2 historyDir)
	{
		this.historyDir = historyDir;
		step = 0;
		isMoving = true;
	}

	public void SetMovement(MovementControl item, Vector2 direction)
	{
		moveInfo.Add(new MoveInfo(item, direction));
	}

	public void SetMovement(MovementControl item)
	{
		moveInfo.Add(new MoveInfo(item));
	}

	public void SetMovement()
	{
		step = 0;
		isMoving = true;
	}

	public bool IsMoving()
	{
		return isMoving;
	}

	public bool IsBacking()
	{
		if(moveInfo.Count > 0)
		{
			return moveInfo[0].IsBacking();
		}
		return false;
	}
}
