/*
 * Turns touch input on a board into color selection and four-way moves. Update ignores touches
 * while the board animates, loads, fades or the tutorial locks moves; a drag inside the board's
 * height band goes to Swipe, which picks a direction and calls Move, while a tap picks a color
 * from a square or button and applies it on release. Move gathers every piece of the selected
 * color with GetColors, checks each one, queues the movable ones on MoveMotor and records the step
 * with BackFunction.
 */
using System.Collections.Generic;
using UnityEngine;

public class SwipeControl : MonoBehaviour
{
	private Vector2 lastTouchPosition;
	private bool swiped;

	public string colorTag;
	private BackFunction backFunction;
	private MoveMotor moveMotor;
	/// <summary>
	/// World distance between adjacent cells, derived in Start; used as row spacing and ray length
	/// unit.
	/// </summary>
	private float scaley;
	public bool isLoading;

	//ButtonPush
	private GameObject yellowButton;
	private GameObject redButton;
	private GameObject blueButton;
	private GameObject greenButton;
	private string temporaryTag;
	public bool yellowb;
	public bool redb;
	public bool blueb;
	public bool greenb;

	void Start()
	{
		//Get Components
		backFunction = GameObject.FindGameObjectWithTag("Back").GetComponent<BackFunction>();
		moveMotor = GameObject.FindGameObjectWithTag("Board").GetComponent<MoveMotor>();

		transform.position = Vector3.zero;

		//Calculate Scale
		Vector2 origin = transform.TransformPoint(2.5f, 2.5f, 0);
		// Cells sit one local unit apart, so the y difference between (2.5, 2.5) and (3.5, 3.5)
		// gives one cell's world height.
		Vector2 nextCell = transform.TransformPoint(3.5f, 3.5f, 0);
		scaley = nextCell.y - origin.y;

		//Find Buttons
		yellowButton = GameObject.FindGameObjectWithTag("YellowButton");
		redButton = GameObject.FindGameObjectWithTag("RedButton");
		blueButton = GameObject.FindGameObjectWithTag("BlueButton");
		greenButton = GameObject.FindGameObjectWithTag("GreenButton");
		
		// Syncs the button animations with the color kept from the previous board: an empty
		// history adopts this board's color, and a match swaps in secondLastTag so the previous
		// color can be released.
		if(StaticVars.lastColorTag == string.Empty)
		{
			StaticVars.lastColorTag = colorTag;
		}
		else if(StaticVars.lastColorTag == colorTag)
		{
			StaticVars.lastColorTag = StaticVars.secondLastTag;
		}

		// Same color: the first InstButtons releases it and nulls lastColorTag, the second sees a
		// mismatch and pushes it again, so the button ends pushed. Different: PushButtons releases
		// the old button and pushes this one; an empty old tag matches no case and plays nothing.
		if(StaticVars.lastColorTag == colorTag)
		{
			InstButtons(StaticVars.lastColorTag);
			InstButtons(colorTag);
			StaticVars.lastColorTag = colorTag;
		}
		else
		{
			PushButtons(StaticVars.lastColorTag);
			PushButtons(colorTag);
		}
	}

	void Update()
	{
		// While sliding in, the board records its color for the next board's Start.
		if(isLoading)
		{
			StaticVars.secondLastTag = colorTag;
		}

		//Get Input
		if (Input.touches.Length > 0 && !moveMotor.IsMoving() && !isLoading && !StaticVars.tutorialStopMove && !StaticVars.fading)
		{
			// Only the first touch is read.
			Touch currentTouch = Input.GetTouch(0);

			Vector2 touchPos = Camera.main.ScreenToWorldPoint(currentTouch.position);

			// Swipes count only inside this world y band; a touch that completes a swipe skips the
			// tap handling below.
			if (touchPos.y <= 5f && touchPos.y >= -3f)
			{
				if (Swipe(currentTouch))
				{
					return;
				}
			}

			if(currentTouch.phase == TouchPhase.Began)
			{
				Collider2D collider = Physics2D.OverlapPoint(touchPos);
				if (collider != null)
				{
					// Tapping a square selects its color directly; a button selects its color only
					// when its flag is set and the color differs from colorTag. Remove(n) keeps
					// the first n characters, e.g. "YellowButton".Remove(6) is "Yellow".
					if (collider.tag == "Yellow" || collider.tag == "Blue" || collider.tag == "Red" || collider.tag == "Green")
					{
						temporaryTag = collider.tag;
					}
					else if(collider.name == "YellowButton" && yellowb)
					{
						if(collider.name.Remove(6) != colorTag)
						{
							temporaryTag = "Yellow";
						}
					}
					else if(collider.name == "RedButton" && redb)
					{
						if(collider.name.Remove(3) != colorTag)
						{
							temporaryTag = "Red";
						}
					}
					else if(collider.name == "BlueButton" && blueb)
					{
						if(collider.name.Remove(4) != colorTag)
						{
							temporaryTag = "Blue";
						}
					}
					else if(collider.name == "GreenButton" && greenb)
					{
						if(collider.name.Remove(5) != colorTag)
						{
							temporaryTag = "Green";
						}
					}
				}
			}
			else if(currentTouch.phase == TouchPhase.Ended)
			{
				// The old color goes into lastColorTag before the swap, so PushButtons(colorTag)
				// plays push and PushButtons(lastColorTag) plays release. temporaryTag is never
				// cleared, so a later tap release re-applies the same color without animation.
				if(temporaryTag != null)
				{
					StaticVars.lastColorTag = colorTag;
					colorTag = temporaryTag;
					if(colorTag != StaticVars.lastColorTag)
					{
						PushButtons(colorTag);
						PushButtons(StaticVars.lastColorTag);
					}
					lastTouchPosition = currentTouch.position;
				}
			}
		}
	}

	/// <summary>
	/// Began stores the start point, Moved marks a drag, and Ended turns a drag of more than 50
	/// pixels on either axis into a move; returns true only in that last case.
	/// </summary>
	private bool Swipe(Touch currentTouch)
	{
		//Calculate Input
		if (currentTouch.phase == TouchPhase.Began)
		{
			lastTouchPosition = currentTouch.position;
		}
		else if(currentTouch.phase == TouchPhase.Moved)
		{
			swiped = true;
		}
		else if (currentTouch.phase == TouchPhase.Ended && swiped && lastTouchPosition.x != 20000)
		{
			Vector2 deltaPos = currentTouch.position - lastTouchPosition;
			if (deltaPos.x > 50f || deltaPos.y > 50f || deltaPos.x < -50f || deltaPos.y < -50f)
			{
				//Input
				if (Mathf.Abs(deltaPos.x) > Mathf.Abs(deltaPos.y))
				{
					// The larger axis wins, e.g. delta (80, -30) moves right and (30, -60) moves
					// down; equal magnitudes go vertical.
					if (deltaPos.x > 0)
					{
						Move(Vector2.right);
					}
					else
					{
						Move(-Vector2.right);
					}
				}
				else
				{
					if (deltaPos.y > 0)
					{
						Move(Vector2.up);
					}
					else
					{
						Move(-Vector2.up);
					}
				}
				swiped = false;
				// The 20000 sentinel stops a further Ended from repeating the swipe until a new
				// touch begins.
				lastTouchPosition.Set(20000, 20000);
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Sets the alpha of the first object with objectTag, keeping its RGB, and does nothing if none
	/// exists; an object found by the "Active" tag is retagged with its own name.
	/// </summary>
	private void ChangeOpacity(float alpha, string objectTag)
	{
		GameObject target = GameObject.FindGameObjectWithTag(objectTag);
		if (target != null)
		{
			Color tmpColor = target.GetComponent<SpriteRenderer>().color;
			target.GetComponent<SpriteRenderer>().color = new Color(tmpColor.r, tmpColor.g, tmpColor.b, alpha);

			if(objectTag == "Active")
			{
				target.tag = target.name;
			}

		}
	}

	private void Move(Vector2 moveDirection)
	{
		MovementControl[] moveItem = null;

		//Determine Moving Direction
		if(moveDirection == Vector2.up)
		{
			// Each direction starts at the board edge the pieces move toward and steps one cell
			// back per ray, so pieces nearest that edge come first in moveItem.
			moveItem = GetColors(transform.TransformPoint(-4f, 3.5f, 0), Vector2.right, 0, -scaley, moveDirection);
		}
		else if (moveDirection == -Vector2.up)
		{
			moveItem = GetColors(transform.TransformPoint(-4f, -3.5f, 0), Vector2.right, 0, scaley, moveDirection);
		}
		else if (moveDirection == Vector2.right)
		{
			moveItem = GetColors(transform.TransformPoint(3.5f, 4f, 0), -Vector2.up, -scaley, 0, moveDirection);
		}
		else if (moveDirection == -Vector2.right)
		{
			moveItem = GetColors(transform.TransformPoint(-3.5f, 4f, 0), -Vector2.up, scaley, 0, moveDirection);
		}

		//Move
		if (moveItem != null)
		{
			int successCounter = 0;
			//Check if Moving is prossible
			for (int i = 0; i < moveItem.Length; i++)
			{
				// Yellow pieces scale the step by their YellowCollisions greenReverse value for
				// that side, so their displacement can differ from the swipe.
				if(colorTag == "Yellow")
				{
					Vector2 extraMove = moveDirection;

					if(moveDirection == Vector2.up)
					{
						extraMove = moveDirection * moveItem[i].GetComponent<YellowCollisions>().greenReverseTop;
					}
					else if(moveDirection == -Vector2.up)
					{
						extraMove = moveDirection * moveItem[i].GetComponent<YellowCollisions>().greenReverseDown;
					}
					else if(moveDirection == Vector2.right)
					{
						extraMove = moveDirection * moveItem[i].GetComponent<YellowCollisions>().greenReverseRight;
					}
					else if(moveDirection == -Vector2.right)
					{
						extraMove = moveDirection * moveItem[i].GetComponent<YellowCollisions>().greenReverseLeft;
					}

					// Each checked piece records one history entry per attempt, zero when blocked.
					if(moveItem[i].CheckMovement(extraMove))
					{
						moveMotor.SetMovement(moveItem[i], extraMove);
						successCounter++;
						moveItem[i].AddMoveHistory(extraMove);
					}
					else
					{
						moveItem[i].AddMoveHistory(Vector2.zero);
					}
				}
				else if (moveItem[i].CheckMovement(moveDirection))
				{
					moveMotor.SetMovement(moveItem[i], moveDirection);
					successCounter++;
					moveItem[i].AddMoveHistory(moveDirection);
				}
				else
				{
					moveItem[i].AddMoveHistory(Vector2.zero);
				}
			}

			// At least one piece moved: record the color's first letter and a history arrow tinted
			// like the first piece, then start MoveMotor only after every piece has been queued.
			if(successCounter > 0)
			{
				//Create Back function
				backFunction.AddColorType(colorTag[0]);
				backFunction.InstantiateHistoryArrow(moveDirection, moveItem[0].gameObject.GetComponent<SpriteRenderer>().color);

				//Movement Set
				moveMotor.SetMovement();
			}
			else if(successCounter == 0)
			{
				// Nothing moved, including when no piece has this color: each piece gets
				// RemoveLastMovePosition after the AddMoveHistory call it just received.
				for(int i = 0; i < moveItem.Length; i++)
				{
					moveItem[i].RemoveLastMovePosition();
				}
			}
		}
	}

	/// <summary>
	/// Casts eight parallel rays, each eight cells long, shifting the origin by (stepx, stepy)
	/// after each, and gathers the MovementControl of every hit tagged with colorTag in scan order.
	/// </summary>
	private MovementControl[] GetColors(Vector2 origin, Vector2 direction, float stepx, float stepy, Vector2 moveDirection)
	{
		List<MovementControl> colorList = new List<MovementControl>(8);
		for(int i = 0; i < 8; i++)
		{
			//Cast Rays
			RaycastHit2D[] hit = Physics2D.RaycastAll(origin, direction, 8 * scaley);
			for(int j = 0; j < hit.Length; j++)
			{
				//Check if Colors and if Colors has already started moving
				if(hit[j].collider.tag == colorTag)
				{
					colorList.Add(hit[j].collider.gameObject.GetComponent<MovementControl>());
				}
			}

			//New Origin
			origin.Set(origin.x + stepx, origin.y + stepy);
		}
		return colorList.ToArray();
	}

	/// <summary>
	/// Plays release on the button of the color held in lastColorTag and push on any other color's
	/// button, queued behind that button's current animation; unknown tags do nothing.
	/// </summary>
	private void PushButtons(string tag)
	{
		switch(tag)
		{
			case "Yellow": 
							if(tag == StaticVars.lastColorTag)
							{
								yellowButton.animation.PlayQueued("buttonRelease");
							}
							else
							{
								yellowButton.animation.PlayQueued("buttonPush");
							} 
							break;
			case "Red": 
							if(tag == StaticVars.lastColorTag)
							{
								redButton.animation.PlayQueued("buttonRelease");
							}
							else
							{
								redButton.animation.PlayQueued("buttonPush");
							}  
							break;
			case "Blue":
							if(tag == StaticVars.lastColorTag)
							{
								blueButton.animation.PlayQueued("buttonRelease");
							}
							else
							{
								blueButton.animation.PlayQueued("buttonPush");
							} 
							break;
			case "Green": 
							if(tag == StaticVars.lastColorTag)
							{
								greenButton.animation.PlayQueued("buttonRelease");
							}
							else
							{
								greenButton.animation.PlayQueued("buttonPush");
							}
							break;
			default: break;
		}
	}
	/// <summary>
	/// Like PushButtons, but also updates lastColorTag: null after a release and the color after a
	/// push, so two calls with the same tag release then push.
	/// </summary>
	private void InstButtons(string tag)
	{
		switch(tag)
		{
			case "Yellow": 
							if(tag == StaticVars.lastColorTag)
							{
								yellowButton.animation.PlayQueued("buttonRelease");
								StaticVars.lastColorTag = null;
							}
							else
							{
								yellowButton.animation.PlayQueued("buttonPush");
								StaticVars.lastColorTag = "Yellow";
							} 
							break;
			case "Red": 
							if(tag == StaticVars.lastColorTag)
							{
								redButton.animation.PlayQueued("buttonRelease");
								StaticVars.lastColorTag = null;
							}
							else
							{
								redButton.animation.PlayQueued("buttonPush");
								StaticVars.lastColorTag = "Red";
							}  
							break;
			case "Blue":
							if(tag == StaticVars.lastColorTag)
							{
								blueButton.animation.PlayQueued("buttonRelease");
								StaticVars.lastColorTag = null;
							}
							else
							{
								blueButton.animation.PlayQueued("buttonPush");
								StaticVars.lastColorTag = "Blue";
							} 
							break;
			case "Green": 
							if(tag == StaticVars.lastColorTag)
							{
								greenButton.animation.PlayQueued("buttonRelease");
								StaticVars.lastColorTag = null;
							}
							else
							{
								greenButton.animation.PlayQueued("buttonPush");
								StaticVars.lastColorTag = "Green";
							}
							break;
			default: break;
		}
	}
}
