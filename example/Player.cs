using UnityEngine;

/// <summary>
/// Plays touches and keys as a player would, a frame each.
/// </summary>
public static class Player
{
	/// <summary>
	/// Where four cells meet in the middle of the board: a swipe from there along the cells'
	/// edges touches no piece.
	/// </summary>
	public static readonly Vector2 boardMiddle = new Vector2(0, 1);

	public static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
			EngineHost.Frame();
	}

	public static void Tap(Vector2 world)
	{
		Vector2 screen = ToScreen(world);
		Touch(TouchPhase.Began, screen);
		Touch(TouchPhase.Ended, screen);
	}

	public static void Tap(GameObject target)
	{
		Tap(target.transform.position);
	}

	public static void Tap(string name)
	{
		Tap(GameObject.Find(name));
	}

	/// <summary>
	/// Swipes that many pixels from the middle of the board, then waits until the move has ended.
	/// </summary>
	public static void Swipe(Vector2 direction, float pixels = 100)
	{
		Vector2 start = ToScreen(boardMiddle);
		Touch(TouchPhase.Began, start);
		Touch(TouchPhase.Moved, start + direction * (pixels / 2));
		Touch(TouchPhase.Ended, start + direction * pixels);
		Frames(7);
	}

	public static void Key(KeyCode key)
	{
		EngineHost.Frame(new Touch[0], key);
	}

	/// <summary>
	/// A piece's cell: column from the left, row from the top.
	/// </summary>
	public static Vector2 Cell(GameObject piece)
	{
		Vector3 local = piece.transform.localPosition;
		return new Vector2(local.x + 3.5f, 3.5f - local.y);
	}

	static void Touch(TouchPhase phase, Vector2 position)
	{
		EngineHost.Frame(new[] { new Touch { phase = phase, position = position } });
	}

	static Vector2 ToScreen(Vector2 world)
	{
		return Camera.main.WorldToScreenPoint(world);
	}
}
