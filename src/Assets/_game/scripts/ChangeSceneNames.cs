/// <summary>The names of the game's scenes.</summary>
public static class ChangeSceneNames
{
	public const string Loading = "Loading";
	public const string Catalog = "Catalog";
	public const string Game = "Game";
}
