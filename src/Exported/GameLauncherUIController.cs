/*
 * Drives one catalog tile for a maze pack. The tile shows a preview or lock sprite, a level badge
 * and text, a star, and a gauge of wins toward the next level. Setup(MazePackSO) builds the
 * config, wires the button to raise OnClickEvent and loads the saved completion. It then passes
 * through the overloads to the private Setup, which stores state and sizes the gauge from the
 * level. RefreshView redraws from IsUnlocked, Level and IsStared after each change, and the
 * coroutines animate gauge growth or level-ups before reapplying state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class GameLauncherUIController : MonoBehaviour
{
	public MazePackIDEnum MazePackID
	{
		get
		{
			return this._config.MazePackID;
		}
	}

	public CatalogBlockUIController ParentBlock
	{
		get
		{
			return this._config.ParentBlock;
		}
	}

	public Button LaunchButton
	{
		get
		{
			return this._launchButton;
		}
	}

	/// The packs that this launcher opens, by their distance from it (its own at 0).
	public Dictionary<MazePackIDEnum, int> TransitiveMazePackID { get; } = new Dictionary<MazePackIDEnum, int>();

	public event EventHandler OnClickEvent;

	public int Level { get; private set; }

	public int CurrentMazePackIndex { get; private set; }

	public bool IsUnlocked { get; private set; }

	public bool IsStared { get; private set; }

	/// The launcher of a pack: its saved completion, unlocked when the player's progress has opened it.
	public void Setup(MazePackSO item)
	{
		// Keeps any ParentBlock already set in the config, or null when there is no config yet.
		this._config = new GameLauncherConfig(item.ID, this._config?.ParentBlock);
		// The launcher's own pack is registered at distance 0.
		this.TransitiveMazePackID[item.ID] = 0;
		this._launchButton.onClick.AddListener(delegate
		{
			this.OnClickEvent?.Invoke(this, EventArgs.Empty);
		});
		// With no saved entry, a default completion is used: pack index 0, level 1, gauge 0.
		GameLauncherCompletion completion = SaveState.gameLauncherCompletions.Find((GameLauncherCompletion e) => e.ID == item.ID) ?? new GameLauncherCompletion(item.ID, 0, 1, 0);
		// IsOpened reads MazePackID from _config, so the config must be replaced above first.
		this.Setup(this.IsOpened(), completion);
	}

	public void Setup(bool isUnlocked, GameLauncherCompletion completion)
	{
		// Set before the chained Setup because RefreshView at its end shows or hides the star.
		this.IsStared = completion.IsStarred;
		this.Setup(isUnlocked, completion.MazePackIndex, completion.Level, completion.GaugeValue);
	}

	private void Setup(bool isUnlocked, int currentMazePackIndex, int level, int gaugeValue)
	{
		this.IsUnlocked = isUnlocked;
		this.CurrentMazePackIndex = currentMazePackIndex;
		this.Level = level;
		this._gaugeController.Setup(gaugeValue, ScriptableObjectsManager.GameConfig.GetGaugeSize(level));
		this.RefreshView();
	}

	/// Saved, enabled for all, unlock-all bought, or, on a size that the progress has opened, the pack at place k
	/// among the packs of that size once the rank on its page reaches k x RankToUnlockNextSize.
	private bool IsOpened()
	{
		MazePackLibrarySO catalog = GameManager.Instance.LevelsCatalog;
		MazeSizeEnum size = catalog.GetMazePack(this.MazePackID).Mode;
		// For example, the first pack of an opened size (index 0) needs rank at least 0, so it
		// opens as soon as its size is in Unlocks.
		return GameManager.Instance.gameplaySettings.enableAllMazePack || SaveState.UserData.HasPurchasedInApp_UnlockAll || SaveState.gameLauncherCompletions.Exists((GameLauncherCompletion e) => e.ID == this.MazePackID) || (CurrencyManager.Instance().Unlocks.Contains(size) && SaveState.GameCompletion.Ranks[(int)size] >= catalog.MazePacks.FindAll((MazePackSO e) => e.Mode == size).FindIndex((MazePackSO e) => e.ID == this.MazePackID) * CurrencyManager.RankToUnlockNextSize);
	}

	public void UpdateActivability()
	{
		this.IsUnlocked = this.IsOpened();
		this.RefreshView();
	}

	private void RefreshView()
	{
		SpriteLibrarySO sprites = ScriptableObjectsManager.SpriteLibrary;
		MazePackSO pack = GameManager.Instance.LevelsCatalog.GetMazePack(this.MazePackID);
		int gaugeSize = ScriptableObjectsManager.GameConfig.GetGaugeSize(this.Level);
		this._previewImage.sprite = (this.IsUnlocked ? sprites.GetMazeSprite(pack.Shape, pack.Mode) : sprites.Lock);
		this._levelImage.sprite = sprites.GetLevelSprite(this.Level);
		this._levelTxt.text = this.Level.ToString();
		this._starImage.gameObject.SetActive(this.IsStared);
		if (this.IsUnlocked)
		{
			// An enabled gauge keeps its value; a gauge that was disabled while locked restarts at
			// 0.
			this._gaugeController.Setup(this._gaugeController.IsEnabled ? this._gaugeController.Value : 0, gaugeSize);
			return;
		}
		this._gaugeController.SetupDisabled(gaugeSize);
	}

	public IEnumerator DoAnimateLevelUp(int nextMazePackIndex)
	{
		// Snapshots the current state and takes its level-up copy, so the gauge can animate to the
		// new level's size before Setup applies it.
		GameLauncherCompletion levelUp = new GameLauncherCompletion(this.MazePackID, this.CurrentMazePackIndex, this.Level, this._gaugeController.Value).GetLevelUpCopy(nextMazePackIndex);
		yield return this._gaugeController.DoAnimateLevelUp(ScriptableObjectsManager.GameConfig.GetGaugeSize(levelUp.Level), 1f);
		// Reapplies state through Setup, which re-sizes the gauge for the new level and refreshes
		// the view, keeping IsUnlocked.
		this.Setup(this.IsUnlocked, levelUp);
		this.ShowTextAnim();
		this.Bump();
	}

	public IEnumerator DoAnimateIncreaseGauge(int nextMazePackIndex, int offset)
	{
		this.CurrentMazePackIndex = nextMazePackIndex;
		// The final value is set first, then the offset is animated over 1 second; the wait of 1.1
		// seconds outlasts it.
		this._gaugeController.Setup(this._gaugeController.Value + offset, this._gaugeController.Size);
		this._gaugeController.AnimateIncreaseGauge(offset, 1f);
		yield return new WaitForSeconds(1.1f);
	}

	public void UpdateCurrentMazePackIndex(int nextMazePackIndex)
	{
	}

	public void AnimateUnlock()
	{
		this.IsUnlocked = true;
		this.RefreshView();
		// RefreshView has already drawn the unlocked view, so only the gauge's enabling is
		// animated.
		this._gaugeController.AnimateEnabled(true, 0.3f);
		this.Bump();
	}

	public int GetNbWinLeftToLevelUp()
	{
		// For example, a gauge of size 5 at value 3 leaves 2 wins.
		return this._gaugeController.Size - this._gaugeController.Value;
	}

	public void Bump()
	{
		// Completing running tweens before resetting the scale stops repeated bumps from stacking.
		base.transform.DOKill(true);
		base.transform.localScale = Vector3.one;
		base.transform.DOShakeScale(0.4f, 0.15f, 4, 0f, true);
	}

	public void ShowTextAnim()
	{
		this._levelTxt.transform.DOKill(true);
		// The text pops from zero to full size with an overshoot.
		this._levelTxt.transform.localScale = Vector3.zero;
		this._levelTxt.transform.DOScale(1f, 0.4f).SetEase(Ease.OutBack);
	}

	/// <summary>
	/// Holds the pack ID and parent block that MazePackID and ParentBlock read.
	/// </summary>
	[SerializeField]
	private GameLauncherConfig _config;

	[Header("View")]
	[SerializeField]
	private Button _launchButton;

	[SerializeField]
	private Image _previewImage;

	[SerializeField]
	private Image _starImage;

	[SerializeField]
	private GaugeUIController _gaugeController;

	[SerializeField]
	private Image _levelImage;

	[SerializeField]
	private TextMeshProUGUI _levelTxt;

	[SerializeField]
	private GameModePictoUIController _rightPicto;

	[SerializeField]
	private GameModePictoUIController _leftPicto;
}
