/*
 * Runs a tutorial as a sequence of texts, each faded out and in, then waits for the input its
 * command asks for. Update counts twenty frames of fading and afterwards watches the first touch;
 * NextStep sets the wait flags from commands and pushes them into StaticVars, where SwipeControl
 * reads the move lock.
 */
using UnityEngine;

public class TutorialControl : MonoBehaviour 
{
	public TextMesh tutorialWindowText;
	public TextMesh buttonContinueText;
	public string[] texts;
	public string[] buttonContinueTexts;
	public string[] commands;
	private int textsIndex;

	private int step;

	public bool waitForButton;

	private MoveMotor moveMotor;

	//Wait for Input
	public bool stopInput;//When move command then stopInput = false
	private bool last;
	public bool waitForBack;

	private void Start()
	{
		moveMotor = GameObject.FindGameObjectWithTag("Board").GetComponent<MoveMotor>();
		StaticVars.tutorialStopMove = stopInput;
		StaticVars.tutorialStopBack = !waitForBack;
	}

	private void Update()
	{
		// Frames 0 to 9 lower alpha by 0.1 each, frame 10 shows the next text, frames 10 to 19
		// raise it back, and frame 19 clears the shared fade flag.
		if(step < 20)
		{
			if(step < 10)
			{
				TextColorAlpha(-1);
			}
			else if(step > 9)
			{
				if(step == 10)
				{
					// texts, buttonContinueTexts and commands share this index; running past their
					// length throws.
					tutorialWindowText.text = texts[textsIndex];
					buttonContinueText.text = buttonContinueTexts[textsIndex];
					textsIndex++;
				}
				TextColorAlpha(1);
			}

			if(step == 19)
			{
				StaticVars.fading = false;
			}
			step++;
		}
		//Wait for Input
		else if(Input.touches.Length > 0 && !last)
		{
			Touch currentTouch = Input.GetTouch(0);
			
			Vector2 touchPos = Camera.main.ScreenToWorldPoint(currentTouch.position);
			
			Collider2D collider = Physics2D.OverlapPoint(touchPos);
			
			if (collider != null)
			{
				//Wait for click Button
				if (currentTouch.phase == TouchPhase.Began && collider.name == "tutorialButton" && waitForButton)
				{
					step = 0;
					NextStep();
				}
				else if (currentTouch.phase == TouchPhase.Began && collider.tag == "Back" && waitForBack)
				{
					step = 0;
					NextStep();
				}
				else if (currentTouch.phase == TouchPhase.Began && collider.tag == "HistoryArrow" && waitForBack)
				{
					step = 0;
					NextStep();
				}
			}
			//Wait for Move Input
			else if(moveMotor.IsMoving() && !waitForButton && !waitForBack)
			{
				// A running board move advances the tutorial only while the touch is off any
				// collider and neither wait flag is set.
				step = 0;
				NextStep();
			}
		}
	}

	private void TextColorAlpha(int fade)
	{
		tutorialWindowText.color += new Color(0, 0, 0, fade * 0.1f);
		// The button text fades along with the window text.
		buttonContinueText.color += new Color(0, 0, 0, fade * 0.1f);
	}

	/// <summary>
	/// textsIndex already points past the shown text, so commands[k] sets the wait for texts[k] and
	/// commands[0] is never read. An unmatched command keeps the flags but still starts a fade.
	/// </summary>
	private void NextStep()
	{
		//Wait for Input
		switch(commands[textsIndex])
		{
			case "WaitForButton": 
			{
				waitForButton = true;
				waitForBack = false;
				stopInput = true;
				break;
			}
			
			case "WaitForBack":
			{
				waitForBack = true;
				waitForButton = false;
				stopInput = true;
				break;
			}

			case "WaitForMove":
			{
				waitForButton = false;
				waitForBack = false;
				stopInput = false;
				break;
			}

			case "Last":
			{
				waitForButton = false;
				waitForBack = false;
				stopInput = false;
				last = true;
				break;
			}
		}

		StaticVars.tutorialStopBack = !waitForBack;
		StaticVars.tutorialStopMove = stopInput;
		StaticVars.fading = true;
	}
}
