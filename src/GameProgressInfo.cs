/*
 * Declares static Save and Load methods that take no arguments and contain no statements.
 */
using UnityEngine;

public class GameProgressInfo : MonoBehaviour 
{
	public static void Save()
	{
	}

	public static void Load()
	{
	}
}
