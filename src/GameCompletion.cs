using System.Collections.Generic;
using System.Collections.ObjectModel;

public class GameCompletion
{
	public int Rank => default(int);
	public int NbStar
	{
		get;
		private set;
	}
	public int[] Ranks
	{
		get;
		private set;
	}
	public int[] NbStars
	{
		get;
		private set;
	}
	public int NbTile
	{
		get;
		private set;
	}
	public bool IsRankInitialized;
	private List<GameLauncherCompletion> _unlockedLaunchers;
	public readonly ReadOnlyCollection<GameLauncherCompletion> UnlockedLaunchers;
	private void InitializeStarsAndRanks()
	{
	}
	public void InitializeRankAndStarFromCatalog(int recalculatedRank, int recalculatedStar)
	{
	}
	public void InitializeRankAndStarFromCatalog(int recalculatedRank, int recalculatedStar, int index)
	{
	}
	public void InitializeForFirstPlay()
	{
	}
	private void AddUnlockedLauncherIfNotFound(MazePackIDEnum id)
	{
	}
	private void UpdateLauncher(MazePackIDEnum id, int mazePackIndex, int offsetGaugeValue)
	{
	}
	private void LevelUpLauncher(MazePackIDEnum id, int mazePackIndex)
	{
	}
	public void ApplyChanges(List<IGameCompletionChange> changes)
	{
	}
	public void ApplyTransitionBonusPoints()
	{
	}
}
