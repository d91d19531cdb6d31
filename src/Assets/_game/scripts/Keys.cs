/// <summary>The keys of the player's progression kept by the DataManager.</summary>
public static class Keys
{
	public const string TUTORIAL_COMPLETE = "tutorial_complete";
}
