/// <summary>The durations of the UI animations, in seconds.</summary>
public static class Duration
{
	public const float UI_DURATION_ANIMATION_MEDIUM = 0.4f;
}
