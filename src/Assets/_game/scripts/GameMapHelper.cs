using UnityEngine;

/// <summary>Directions on the maze's map.</summary>
public static class GameMapHelper
{
	/// <summary>The axis direction (left, up, right or down) that leads from <paramref name="from"/> towards <paramref name="to"/>.</summary>
	public static Vector2 DirectionInMap(Vector2 from, Vector2 to)
	{
		Vector2 delta = to - from;
		if (Mathf.Abs(delta.x) >= Mathf.Abs(delta.y))
			return delta.x < 0f ? Vector2.left : Vector2.right;
		return delta.y < 0f ? Vector2.down : Vector2.up;
	}
}
