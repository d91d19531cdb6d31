using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class CatalogUIController : MonoBehaviour
{
	private void Awake()
	{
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
		foreach (MazePackSO levelCatalogItem in instance.LevelsCatalog.MazePacks)
		{
			GameLauncherUIController component = Instantiate<GameObject>(instance.Template_GameLauncherButtonPack, this._pagesGO[(int)levelCatalogItem.Mode].transform).GetComponent<GameLauncherUIController>();
			this._launchers.Add(component);
			component.OnClickEvent += delegate
			{
				this.RaiseOnGameLauncherItemClickedEvent(component);
			};
			component.Setup(levelCatalogItem);
		}
		for (int i = 0; i < this._pagesGO.Length; i++)
		{
			this._sortedBlockLockersTab[i] = new List<BlockLockerUIController>(this._pagesGO[i].GetComponentsInChildren<BlockLockerUIController>(true));
			this._sortedBlockLockers.AddRange(this._sortedBlockLockersTab[i]);
		}
		if (GameManager.Instance.gameplaySettings.enableAllMazePack)
		{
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
		int num = 0;
		for (int i = 0; i < index; i++)
		{
			num += this._pagesGO[i].transform.childCount;
		}
		float num2 = 0.233333269f;
		float num3 = 128f;
		int num4 = (int)(this._rtCatalogPanel.rect.width / (num3 + num3 * num2)) - 1;
		float num5 = (this._rtCatalogPanel.rect.width - num3 * (float)num4 - num3 * num2 * (float)(num4 - 1)) / 2f;
		int num6 = num % (num4 + 1);
		if (num6 < 1)
		{
			this._rtCatalogPanel.localPosition = new Vector3(0f, 0f, 0f);
			return;
		}
		this._rtCatalogPanel.localPosition = -this._rtCatalogPanel.InverseTransformPoint(this._rtCatalogPanel.parent.TransformPoint(new Vector3(0f + ((float)(num6 - 1) * (num3 * num2) + num3 / 2f) + (num5 - this._rtCatalogPanel.anchoredPosition.x), 0f, 0f)));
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

	public BlockLockerUIController GetUnLockingkLocker(int index)
	{
		int num = -1;
		for (int i = 0; i < this._sortedBlockLockers.Count; i++)
		{
			BlockLockerUIController blockLockerUIController = this._sortedBlockLockers[i];
			if (blockLockerUIController.gameObject.activeInHierarchy)
			{
				if (blockLockerUIController.hasBeenActivable)
				{
					num++;
				}
				if (index == num)
				{
					return blockLockerUIController;
				}
			}
		}
		return null;
	}

	public BlockLockerUIController GetNextUnLockingkLocker(int index)
	{
		int num = -1;
		for (int i = 0; i < this._sortedBlockLockers.Count; i++)
		{
			BlockLockerUIController blockLockerUIController = this._sortedBlockLockers[i];
			if (blockLockerUIController.gameObject.activeInHierarchy && blockLockerUIController.hasBeenActivable)
			{
				num++;
			}
			if (index == num)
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
	private List<BlockLockerUIController> _sortedBlockLockers;
	private List<BlockLockerUIController>[] _sortedBlockLockersTab;
	private CatalogBlockUIController[] _lastCatalogBlockTab;
	private GameObject[] _pagesGO;

	public event EventHandler<LaunchGameEventArgs> OnGameLauncherItemClickedEvent;

	public event EventHandler<BlockLockerEventArgs> OnBlockLockerItemClickedEvent;
}
