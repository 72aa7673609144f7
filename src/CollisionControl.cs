/*
 * Base class for the per-colour collision scripts: on Awake it caches this object's
 * MovementControl and the MoveMotor on the object tagged Board.
 */
using UnityEngine;

public class CollisionControl : MonoBehaviour {

	protected MovementControl movementControl;
	protected MoveMotor moveMotor;

	public bool colorBlockStay;
	
	void Awake () 
	{
		movementControl = GetComponent<MovementControl>();
		moveMotor = GameObject.FindGameObjectWithTag("Board").GetComponent<MoveMotor>();
	}
}
