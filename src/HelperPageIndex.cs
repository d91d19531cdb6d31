/// <summary>
/// Holds NB_PAGES, which sizes GameCompletion's per-page rank and star arrays. GetIndex returns 0
/// for any ID.
/// </summary>
public static class HelperPageIndex
{
	public const int NB_PAGES = 4;

	public static int GetIndex(MazePackIDEnum mazePackID)
	{
		return 0;
	}
}
