/*
 * Builds the level catalog. Setup creates one launcher button per maze pack under the page that
 * matches its mode. It then gathers each page's block lockers into per-page lists and one
 * flattened list, in page order. Awake must run first, because it creates those lists and the page
 * array. Launcher clicks are re-raised as a catalog-level event, and SetScrollLimitation shifts
 * the panel so a page's first item lines up with a grid column.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class CatalogUIController : MonoBehaviour
{
	private void Awake()
	{
		// The order S, M, L, XL sets the page index used by mazePack.Mode, the item count in
		// SetScrollLimitation and the locker order.
		this._pagesGO = new GameObject[]
		{
			this._pageSGO,
			this._pageMGO,
			this._pageLGO,
			this._pageXLGO
		};
		this._rtCatalogPanel = base.GetComponent<RectTransform>();
		this._launchers = new List<GameLauncherUIController>();
		this._sortedBlockLockers = new List<BlockLockerUIController>();
		this._sortedBlockLockersTab = new List<BlockLockerUIController>[this._pagesGO.Length];
	}

	public void Setup()
	{
		GameManager instance = GameManager.Instance;
		foreach (MazePackSO mazePack in instance.LevelsCatalog.MazePacks)
		{
			// The Mode value is cast straight to a page index, so it must fall between 0 and 3.
			GameLauncherUIController launcher = Instantiate<GameObject>(instance.Template_GameLauncherButtonPack, this._pagesGO[(int)mazePack.Mode].transform).GetComponent<GameLauncherUIController>();
			this._launchers.Add(launcher);
			// The handler captures this iteration's launcher, so each click reports its own
			// button.
			launcher.OnClickEvent += delegate
			{
				this.RaiseOnGameLauncherItemClickedEvent(launcher);
			};
			launcher.Setup(mazePack);
		}
		for (int i = 0; i < this._pagesGO.Length; i++)
		{
			// Passing true also collects inactive lockers; the flattened list keeps page order,
			// then hierarchy order.
			this._sortedBlockLockersTab[i] = new List<BlockLockerUIController>(this._pagesGO[i].GetComponentsInChildren<BlockLockerUIController>(true));
			this._sortedBlockLockers.AddRange(this._sortedBlockLockersTab[i]);
		}
		if (GameManager.Instance.gameplaySettings.enableAllMazePack)
		{
			// When every pack is enabled, each locker is unlocked, and its own launcher and the
			// launchers of its active links recompute whether they can be launched.
			for (int j = 0; j < this._sortedBlockLockers.Count; j++)
			{
				this._sortedBlockLockers[j].Unlock();
				foreach (BlockLockerUIController blockLockerUIController in this._sortedBlockLockers[j].ActiveLinks)
				{
					blockLockerUIController.Launcher.UpdateActivability();
				}
				this._sortedBlockLockers[j].Launcher.UpdateActivability();
			}
		}
	}

	public void SetScrollLimitation(int index)
	{
		// Counts the children of all earlier pages to find where the requested page starts in the
		// grid.
		int itemsBefore = 0;
		for (int i = 0; i < index; i++)
		{
			itemsBefore += this._pagesGO[i].transform.childCount;
		}
		float spacingRatio = 0.233333269f;
		float itemWidth = 128f;
		// Example: a width of 1000 gives 1000 / 157.87 ≈ 6.33, so lastColumnIndex is 5 and
		// sideMargin is (1000 − 640 − 119.47) / 2 ≈ 120.3; eight earlier items then give column 2.
		int lastColumnIndex = (int)(this._rtCatalogPanel.rect.width / (itemWidth + itemWidth * spacingRatio)) - 1;
		float sideMargin = (this._rtCatalogPanel.rect.width - itemWidth * lastColumnIndex - itemWidth * spacingRatio * (lastColumnIndex - 1)) / 2f;
		int column = itemsBefore % (lastColumnIndex + 1);
		// A page that starts in the first column needs no shift.
		if (column < 1)
		{
			this._rtCatalogPanel.localPosition = new Vector3(0f, 0f, 0f);
			return;
		}
		this._rtCatalogPanel.localPosition = -this._rtCatalogPanel.InverseTransformPoint(this._rtCatalogPanel.parent.TransformPoint(new Vector3(0f + ((column - 1) * (itemWidth * spacingRatio) + itemWidth / 2f) + (sideMargin - this._rtCatalogPanel.anchoredPosition.x), 0f, 0f)));
		// Keeps the x offset at -65 or less.
		this._rtCatalogPanel.localPosition = new Vector3(Math.Min(this._rtCatalogPanel.localPosition.x, -65f), 0f, 0f);
	}

	public GameLauncherUIController GetLauncher(MazePackIDEnum mazePackID)
	{
		return this._launchers.Find((GameLauncherUIController e) => e.MazePackID == mazePackID);
	}

	public List<GameLauncherUIController> GetLaunchersRelatedTo(BlockLockerUIController locker)
	{
		return this._launchers.FindAll((GameLauncherUIController l) => l.gameObject.activeInHierarchy && locker.Launcher.TransitiveMazePackID.ContainsKey(l.MazePackID));
	}

	/// <summary>
	/// Counts activable lockers among the active ones and returns the active locker where that
	/// count equals index; index -1 matches only an active locker placed ahead of every activable
	/// one; returns null when nothing matches.
	/// </summary>
	public BlockLockerUIController GetUnLockingkLocker(int index)
	{
		int activableIndex = -1;
		for (int i = 0; i < this._sortedBlockLockers.Count; i++)
		{
			BlockLockerUIController blockLockerUIController = this._sortedBlockLockers[i];
			if (blockLockerUIController.gameObject.activeInHierarchy)
			{
				if (blockLockerUIController.hasBeenActivable)
				{
					activableIndex++;
				}
				if (index == activableIndex)
				{
					return blockLockerUIController;
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Unlike GetUnLockingkLocker, inactive lockers are also tested against index, so index -1 can
	/// return an inactive locker placed ahead of every active activable one.
	/// </summary>
	public BlockLockerUIController GetNextUnLockingkLocker(int index)
	{
		int activableIndex = -1;
		for (int i = 0; i < this._sortedBlockLockers.Count; i++)
		{
			BlockLockerUIController blockLockerUIController = this._sortedBlockLockers[i];
			if (blockLockerUIController.gameObject.activeInHierarchy && blockLockerUIController.hasBeenActivable)
			{
				activableIndex++;
			}
			if (index == activableIndex)
			{
				return blockLockerUIController;
			}
		}
		return null;
	}

	private void RaiseOnGameLauncherItemClickedEvent(GameLauncherUIController launcher)
	{
		if (this.OnGameLauncherItemClickedEvent != null)
		{
			// The sender is null, so handlers get the launcher only through the event args.
			this.OnGameLauncherItemClickedEvent(null, new LaunchGameEventArgs(launcher));
		}
	}

	private void RaiseOnBlockLockerItemClickedEvent(BlockLockerUIController blockLocker)
	{
		if (this.OnBlockLockerItemClickedEvent != null)
		{
			this.OnBlockLockerItemClickedEvent(null, new BlockLockerEventArgs(blockLocker));
		}
	}

	[SerializeField]
	private GameObject _pageSGO;
	[SerializeField]
	private GameObject _pageMGO;
	[SerializeField]
	private GameObject _pageLGO;
	[SerializeField]
	private GameObject _pageXLGO;
	private RectTransform _rtCatalogPanel;
	private List<GameLauncherUIController> _launchers;
	/// <summary>
	/// Lockers from all pages, flattened in page order; both locker lookups walk this list.
	/// </summary>
	private List<BlockLockerUIController> _sortedBlockLockers;
	private List<BlockLockerUIController>[] _sortedBlockLockersTab;
	private CatalogBlockUIController[] _lastCatalogBlockTab;
	private GameObject[] _pagesGO;

	public event EventHandler<LaunchGameEventArgs> OnGameLauncherItemClickedEvent;

	public event EventHandler<BlockLockerEventArgs> OnBlockLockerItemClickedEvent;
}
