using System.Collections.Generic;

/// What the player's progress has opened: the maze sizes whose catalog page may be shown.
public class CurrencyManager
{
	/// The rank on a size's page that opens the next size.
	public const int RankToUnlockNextSize = 1;

	private static CurrencyManager _instance;

	public static CurrencyManager Instance()
	{
		return _instance ??= new CurrencyManager();
	}

	/// S always; a larger size once the rank on the size before it allows, or with every pack enabled or unlock-all bought.
	public List<MazeSizeEnum> Unlocks
	{
		get
		{
			List<MazeSizeEnum> unlocks = new List<MazeSizeEnum> { MazeSizeEnum.S };
			bool allEnabled = GameManager.Instance != null && GameManager.Instance.gameplaySettings.enableAllMazePack || SaveState.UserData.HasPurchasedInApp_UnlockAll;
			int[] ranks = SaveState.GameCompletion.Ranks;
			for (MazeSizeEnum size = MazeSizeEnum.M; size <= MazeSizeEnum.XL; size++)
			{
				if (allEnabled || ranks[(int)size - 1] >= RankToUnlockNextSize)
					unlocks.Add(size);
			}
			return unlocks;
		}
	}
}
