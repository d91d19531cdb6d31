using UnityEngine;

/// <summary>The game's log.</summary>
public static class LogUtil
{
	public static void I(string format, params object[] args)
	{
		Debug.LogFormat(format, args);
	}
}
