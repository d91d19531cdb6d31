/// <summary>Where a maze pack stands in the game's progression.</summary>
public static class LevelConfigManager
{
	/// <summary>The chapter of a pack: the size page of the catalog that holds it.</summary>
	public static MazeSizeEnum GetChapter(MazePackIDEnum packID)
	{
		return ScriptableObjectsManager.MazePackLibrary.GetMazePack(packID).Mode;
	}
}
