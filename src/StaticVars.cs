/*
 * Static fields shared across scenes and components: board scale and vertical offset from
 * SetScale, color tag history for the buttons, tutorial input locks, the fade flag and level
 * progress.
 */
using UnityEngine;

public class StaticVars : MonoBehaviour 
{
	public static float scaley;
	public static string lastColorTag = string.Empty;
	public static string tutorialLevel = string.Empty;
	public static string levelName = string.Empty;
	public static string secondLastTag = string.Empty;
	public static int colorCount;
	public static int currentLevel;
	public static float boardFieldPosy;
	public static bool tutorialStopMove;
	public static bool tutorialStopBack;
	public static bool fading;

	public static bool[] finishedLevels;
}
