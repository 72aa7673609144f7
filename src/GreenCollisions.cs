/*
 * Decrements StaticVars.colorCount when Green enters any tag containing "Green", and increments it
 * when Green leaves.
 */
using UnityEngine;

public class GreenCollisions : CollisionControl {

	void OnTriggerEnter2D(Collider2D coll)
	{
		if(coll.tag.Contains("Green"))
		{
			StaticVars.colorCount --;
		}
	}
	
	void OnTriggerExit2D(Collider2D coll)
	{
		if(coll.tag.Contains("Green"))
		{
			StaticVars.colorCount ++;
		}
	}

}
