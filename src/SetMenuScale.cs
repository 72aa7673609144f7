/*
 * Component with Start and Update methods that contain no statements.
 */
using UnityEngine;

public class SetMenuScale : MonoBehaviour 
{
	void Start () 
	{
	}

	void Update () 
	{
	}
}
