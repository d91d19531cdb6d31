using UnityEngine;

/// The colours of the level panel's buttons.
public static class ColorsInfo
{
	public static readonly Color EnableColor = new Color(0.85f, 0.85f, 0.85f, 1f);
	public static readonly Color Rank = new Color(1f, 0.8f, 0.2f, 1f);
	private static readonly Color Taken = new Color(0.3f, 0.75f, 1f, 1f);

	/// The colour of the size being shown.
	public static Color TakeColor()
	{
		return Taken;
	}
}
