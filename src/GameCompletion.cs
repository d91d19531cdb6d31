/*
 * Tracks a player's progress over the unlocked launchers: ranks and stars per page, tiles, and
 * points summed from the launchers. The constructor derives the per-page arrays from the launcher
 * list. Afterwards GetChangesFrom turns a game session into a list of changes without altering
 * anything, and ApplyChanges then applies that list in order. Launcher entries are replaced by
 * updated copies rather than edited in place.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

public class GameCompletion
{
	/// <summary>
	/// Summed over all pages on every read, so it always matches Ranks.
	/// </summary>
	public int Rank => Ranks.Sum();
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
	/// <summary>
	/// Recomputed on every read from each launcher's GetNbPoints.
	/// </summary>
	public int NbPoint => _unlockedLaunchers.Sum(launcher => launcher.GetNbPoints());
	public bool IsRankInitialized;
	private List<GameLauncherCompletion> _unlockedLaunchers;
	public readonly ReadOnlyCollection<GameLauncherCompletion> UnlockedLaunchers;

	/// Over the given list (kept, not copied): the launchers unlocked so far.
	public GameCompletion(List<GameLauncherCompletion> unlockedLaunchers, int nbTile)
	{
		_unlockedLaunchers = unlockedLaunchers;
		// The wrapper reads the same list, so later adds, replacements and the clear and refill in
		// InitializeForFirstPlay are all visible through UnlockedLaunchers.
		UnlockedLaunchers = unlockedLaunchers.AsReadOnly();
		NbTile = nbTile;
		InitializeStarsAndRanks();
	}
	private void InitializeStarsAndRanks()
	{
		Ranks = new int[HelperPageIndex.NB_PAGES];
		NbStars = new int[HelperPageIndex.NB_PAGES];
		foreach (GameLauncherCompletion launcher in _unlockedLaunchers)
		{
			int page = (int)MazePackSO.ModeOf(launcher.ID);
			// Launchers whose mode casts to a negative page count toward no page.
			if (page < 0)
				continue;
			// Level 1 adds no rank, so a launcher at Level 3 adds 2 to its page.
			Ranks[page] += launcher.Level - 1;
			NbStars[page] += launcher.IsStarred ? 1 : 0;
		}
		NbStar = NbStars.Sum();
	}
	public void InitializeRankAndStarFromCatalog(int recalculatedRank, int recalculatedStar)
	{
	}
	public void InitializeRankAndStarFromCatalog(int recalculatedRank, int recalculatedStar, int index)
	{
	}
	public void InitializeForFirstPlay()
	{
		_unlockedLaunchers.Clear();
		_unlockedLaunchers.AddRange(SaveState.DefaultValueForNextCompletion);
		NbTile = 0;
		IsRankInitialized = false;
		InitializeStarsAndRanks();
	}
	private void AddUnlockedLauncherIfNotFound(MazePackIDEnum id)
	{
		// Prevents duplicate IDs. A missing launcher starts at index 0, level 1, with an empty
		// gauge.
		if (!_unlockedLaunchers.Exists(launcher => launcher.ID == id))
			_unlockedLaunchers.Add(new GameLauncherCompletion(id, 0, 1, 0));
	}
	private void UpdateLauncher(MazePackIDEnum id, int mazePackIndex, int offsetGaugeValue)
	{
		AddUnlockedLauncherIfNotFound(id);
		int index = _unlockedLaunchers.FindIndex(launcher => launcher.ID == id);
		_unlockedLaunchers[index] = _unlockedLaunchers[index].GetUpdateValueCopy(mazePackIndex, offsetGaugeValue);
	}
	private void LevelUpLauncher(MazePackIDEnum id, int mazePackIndex)
	{
		AddUnlockedLauncherIfNotFound(id);
		int index = _unlockedLaunchers.FindIndex(launcher => launcher.ID == id);
		_unlockedLaunchers[index] = _unlockedLaunchers[index].GetLevelUpCopy(mazePackIndex);
	}
	/// The changes that a session's uncommitted wins make: the launcher's gauge and next maze, a level up
	/// for each gauge that the wins fill (what is left carries on), a star when a level reached is STAR_LEVEL, and the tiles.
	public List<IGameCompletionChange> GetChangesFrom(GameSessionData session)
	{
		List<IGameCompletionChange> changes = new List<IGameCompletionChange>();
		// A null session, or one with no uncommitted wins, yields an empty list.
		if (session == null || session.NbUncommitedWin <= 0)
			return changes;
		MazePackIDEnum id = session.MazePackID;
		GameConfigSO config = ScriptableObjectsManager.GameConfig;
		// Works on a local copy, falling back to a fresh launcher, so the stored list is left
		// untouched until ApplyChanges runs.
		GameLauncherCompletion launcher = _unlockedLaunchers.Find(e => e.ID == id) ?? new GameLauncherCompletion(id, 0, 1, 0);
		int mazePackIndex = session.MazePackIndex;
		for (int i = 0; i < session.NbUncommitedWin; i++)
			mazePackIndex = ScriptableObjectsManager.MazePackLibrary.CalculateNextMazePackIndex(id, mazePackIndex);
		changes.Add(new LauncherChange(id, mazePackIndex, session.NbUncommitedWin));
		launcher = launcher.GetUpdateValueCopy(mazePackIndex, session.NbUncommitedWin);
		// Assumes GetGaugeSize returns positive values, because a size of zero or less would keep
		// this loop running. Example: with sizes 3, 5 and 4 for levels 1 to 3, a gauge of 0 plus 9
		// wins becomes level 2 with 6, then level 3 with 1, and two RankUpChange entries are
		// added.
		while (launcher.GaugeValue >= config.GetGaugeSize(launcher.Level))
		{
			launcher = launcher.GetLevelUpCopy(mazePackIndex);
			changes.Add(new RankUpChange(id));
			// The check is for equality, so a star is added once, at the level-up that reaches
			// STAR_LEVEL.
			if (launcher.Level == config.STAR_LEVEL)
				changes.Add(new StarUpChange(id));
		}
		changes.Add(new TileIncreasedChange(session.NbTotalUncommittedTile));
		return changes;
	}
	public void ApplyChanges(List<IGameCompletionChange> changes)
	{
		// Order matters: GetChangesFrom puts the gauge update before the level-ups, so each
		// GetLevelUpCopy subtracts from an already filled gauge.
		foreach (IGameCompletionChange change in changes)
		{
			switch (change)
			{
				case LauncherBaseChange launcherChange:
					UpdateLauncher(launcherChange.ID, launcherChange.MazePackIndex, launcherChange.OffsetGaugeValue);
					break;
				case RankUpChange rankUpChange:
					// Keeps the launcher's current maze pack index, or uses 0 when the launcher is
					// absent.
					LevelUpLauncher(rankUpChange.ID, _unlockedLaunchers.Find(e => e.ID == rankUpChange.ID)?.MazePackIndex ?? 0);
					AddToPage(Ranks, rankUpChange.ID);
					break;
				case StarUpChange starUpChange:
					AddToPage(NbStars, starUpChange.ID);
					// The star total is recomputed from the arrays. The launcher's IsStarred
					// follows from its Level alone.
					NbStar = NbStars.Sum();
					break;
				case TileIncreasedChange tileChange:
					NbTile += tileChange.OffsetValue;
					break;
			}
		}
	}
	private static void AddToPage(int[] counts, MazePackIDEnum id)
	{
		// Uses the same negative-page skip as InitializeStarsAndRanks.
		int page = (int)MazePackSO.ModeOf(id);
		if (page >= 0)
			counts[page]++;
	}
	public void ApplyTransitionBonusPoints()
	{
	}
}
