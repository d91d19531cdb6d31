/*
 * Runs the catalog scene. Start picks the page for the saved pack's size and fades it in. If the
 * save holds a finished game session, it commits that session's completion changes and plays their
 * animations before input opens. Size buttons go through the level panel, whose size request comes
 * back through the player message receiver and swaps pages with fades. A launcher tap fills
 * GameManager and a new saved session, then loads the game scene. _listenToUserInput gates input:
 * it is false until Start ends, and false again on disable or once a game is launched.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CatalogSceneUIController : MonoBehaviour
{
	/// <summary>
	/// The enum's integer value indexes _canvasGroupsPages directly, so the enum's values must
	/// match the S, M, L, XL order built in Awake.
	/// </summary>
	private int GetCatalogPageIndex(MazeSizeEnum catalogPage)
	{
		return (int)catalogPage;
	}

	private void Awake()
	{
		// Order here is S, M, L, XL, matching the casts done by GetCatalogPageIndex.
		this._canvasGroupsPages = new CanvasGroup[]
		{
			this._s_catalog,
			this._m_catalog,
			this._l_catalog,
			this._xl_catalog
		};
		this._catalogUIController.OnGameLauncherItemClickedEvent += this._catalogUIController_OnGameLauncherItemClickedEvent;
		this._catalogUIController.OnBlockLockerItemClickedEvent += this._catalogUIController_OnBlockLockerItemClickedEvent;
		// The receiver is keyed by this component and removed in OnDisable; messages other than
		// MessageSizeSwitchRequest are ignored.
		PlayerInstance.Instance().AddReceiver(this, delegate(object message)
		{
			if (message is MessageSizeSwitchRequest request)
			{
				this.SwitchCatalogPage(request.Size);
			}
		});
	}

	private void OnDisable()
	{
		this._listenToUserInput = false;
		PlayerInstance.Instance().RemoveReceiver(this);
	}

	private IEnumerator Start()
	{
		// Setup runs first because ManageGameSession later looks launchers up through the catalog
		// controller.
		this._catalogUIController.Setup();
		MazePackSO currentPack = GameManager.Instance.LevelsCatalog.GetMazePack(SaveState.currentMazePack);
		// A pack missing from the catalog falls back to the S page.
		this._currentCatalogPage = ((currentPack != null) ? currentPack.Mode : MazeSizeEnum.S);
		MazeInfo.CurrentInfo = new MazeInfo(this._currentCatalogPage, SaveState.currentMazePackLevel);
		this._levelPanelUIController.Setup(this._currentCatalogPage);
		this._statPanelUIController.Setup(SaveState.GameCompletion.NbPoint, SaveState.GameCompletion.NbStar);
		this.InitAllPages();
		// Input opens only after the page fade and any session animations have finished.
		yield return this.ShowCurrentPage();
		yield return this.ManageGameSession();
		this._listenToUserInput = true;
	}

	/// Keeps the scroll under its top speed; the background follows the scroll's speed.
	private void Update()
	{
		// With a top speed of 10, a velocity of magnitude 15 is cut to 10 (percent 1), while 5
		// stays 5 (percent 0.5).
		Vector2 velocity = Vector2.ClampMagnitude(this._scrollRect.velocity, this._maxVelocityScrollAnimation);
		this._scrollRect.velocity = velocity;
		this._lastScrollVelocity = velocity.magnitude;
		float percent = (this._maxVelocityScrollAnimation > 0f) ? (this._lastScrollVelocity / this._maxVelocityScrollAnimation) : 0f;
		// With damping 5 at 60 fps, t is about 0.083, so the shader value closes roughly 8% of the
		// gap each frame; Lerp clamps t, so a product above 1 jumps straight to the target.
		this._lastScrollMaterialPercent = Mathf.Lerp(this._lastScrollMaterialPercent, percent, Time.deltaTime * (float)this._scrollRectVelocityAnimationDamping);
		this._scrollViewBGImage.material.SetFloat("_ScrollSpeed", this._lastScrollMaterialPercent);
	}

	private void Destroy()
	{
	}

	/// Back from a game: commits the session's wins to the saved completion, then shows them.
	private IEnumerator ManageGameSession()
	{
		GameSessionData session = SaveState.gameSession;
		if (session == null)
		{
			// No session means the scene was not entered from a finished game.
			yield break;
		}
		List<IGameCompletionChange> changes = SaveState.GameCompletion.GetChangesFrom(session);
		SaveState.GameCompletion.ApplyChanges(changes);
		// The session is cleared and saved right after its changes are applied, so a reload cannot
		// count the same wins twice.
		SaveState.gameSession = null;
		SaveState.Save();
		// Only the first launcher change drives the animations; without one, nothing else is
		// animated.
		LauncherBaseChange launcherChange = (LauncherBaseChange)changes.Find((IGameCompletionChange c) => c.ChangeType == CompletionChangeType.Launcher);
		if (launcherChange == null)
		{
			yield break;
		}
		GameLauncherUIController launcher = this._catalogUIController.GetLauncher(launcherChange.ID);
		yield return this.DoAnimateScrollCatalogToTransform(launcher.transform);
		yield return launcher.DoAnimateIncreaseGauge(launcherChange.MazePackIndex, launcherChange.OffsetGaugeValue);
		// Each rank-up change plays one level-up animation, all on the same pack index.
		foreach (IGameCompletionChange rankUp in changes.FindAll((IGameCompletionChange c) => c.ChangeType == CompletionChangeType.RankUp))
		{
			yield return launcher.DoAnimateLevelUp(launcherChange.MazePackIndex);
		}
		if (changes.Exists((IGameCompletionChange c) => c.ChangeType == CompletionChangeType.StarUp))
		{
			this._statPanelUIController.AnimateStarUp();
		}
		this._statPanelUIController.AnimateIncrementNbPoint();
		foreach (MazePackSO pack in GameManager.Instance.LevelsCatalog.MazePacks)
		{
			GameLauncherUIController other = this._catalogUIController.GetLauncher(pack.ID);
			// The lock state is read before UpdateActivability, so only launchers going from
			// locked to unlocked play the unlock animation.
			bool wasUnlocked = other.IsUnlocked;
			other.UpdateActivability();
			if (!wasUnlocked && other.IsUnlocked)
			{
				other.AnimateUnlock();
			}
		}
	}

	private IEnumerator DoAnimateScrollCatalogToTransform(Transform trans)
	{
		int count = trans.parent.childCount;
		// With 5 siblings, index 2 gives 2/4 = 0.5; a lone child targets 0 instead of dividing by
		// zero.
		float target = (count > 1) ? ((float)trans.GetSiblingIndex() / (float)(count - 1)) : 0f;
		// Zeroing velocity stops scroll inertia from fighting the tween.
		this._scrollRect.velocity = Vector2.zero;
		// SetLink ties the tween to this object, so it is killed if the object is destroyed.
		yield return DOTween.To(() => this._scrollRect.horizontalNormalizedPosition, delegate(float x)
		{
			this._scrollRect.horizontalNormalizedPosition = x;
		}, target, 0.5f).SetEase(Ease.OutCubic).SetLink(base.gameObject).WaitForCompletion();
	}

	/// A tap on an unlocked launcher starts a session on its pack and loads the game; a locked one only bumps.
	private void _catalogUIController_OnGameLauncherItemClickedEvent(object sender, LaunchGameEventArgs e)
	{
		GameLauncherUIController launcher = e.Launcher;
		if (!this._listenToUserInput)
		{
			return;
		}
		if (!launcher.IsUnlocked)
		{
			launcher.Bump();
			return;
		}
		// Closing the gate here makes a second tap before the scene loads do nothing.
		this._listenToUserInput = false;
		GameManager manager = GameManager.Instance;
		MazePackSO pack = manager.LevelsCatalog.GetMazePack(launcher.MazePackID);
		manager.CurrentPack = launcher.MazePackID;
		manager.CurrentLevel = launcher.Level;
		SaveState.currentMazePackIndex = launcher.CurrentMazePackIndex;
		manager.AttemptNb = 0;
		manager.NbSecondToCompleteCurrentPack = pack.GetMazeSO(launcher.CurrentMazePackIndex).NbSecondToComplete;
		MazeInfo.CurrentInfo = new MazeInfo(pack.Mode, launcher.Level);
		// The session is saved before the load, so ManageGameSession finds it on return.
		SaveState.gameSession = new GameSessionData(launcher.MazePackID, launcher.CurrentMazePackIndex, launcher.Level, launcher.GetNbWinLeftToLevelUp());
		SaveState.Save();
		SceneManager.LoadScene(ChangeSceneNames.Game);
	}

	private void _catalogUIController_OnBlockLockerItemClickedEvent(object sender, BlockLockerEventArgs e)
	{
		base.StartCoroutine(this.DoAnimateScrollCatalogToTransform(e.BlockLocker.transform));
	}

	public void OnScrollValueChanged(Vector2 value)
	{
		// value.x is the horizontal normalized scroll position.
		this._scrollViewBGImage.material.SetFloat("_ScrollPosition", value.x);
	}

	public void ButtonS()
	{
		this.OnLevelButtonTap(MazeSizeEnum.S);
	}

	public void ButtonM()
	{
		this.OnLevelButtonTap(MazeSizeEnum.M);
	}

	public void ButtonL()
	{
		this.OnLevelButtonTap(MazeSizeEnum.L);
	}

	public void ButtonXL()
	{
		this.OnLevelButtonTap(MazeSizeEnum.XL);
	}

	/// The level panel takes the tap (a double tap counts once); its size request comes back to SwitchCatalogPage.
	private void OnLevelButtonTap(MazeSizeEnum size)
	{
		// Taps at 1.00 s and 1.20 s keep only the first; one at 1.30 s is accepted.
		if (!this._listenToUserInput || Time.time - this.lastButtonTap < 0.25f)
		{
			return;
		}
		this.lastButtonTap = Time.time;
		this._levelPanelUIController.OnButtonTap(size);
	}

	private void SwitchCatalogPage(MazeSizeEnum catalogPage)
	{
		// The current page and sizes not in CurrencyManager's unlocks are ignored.
		if (catalogPage == this._currentCatalogPage || !CurrencyManager.Instance().Unlocks.Contains(catalogPage))
		{
			return;
		}
		this.ShowOtherPage(catalogPage);
	}

	private Tween HideCurrentPage()
	{
		CanvasGroup page = this._canvasGroupsPages[this.GetCatalogPageIndex(this._currentCatalogPage)];
		// Killing running tweens stops a pending fade-in from fighting this fade-out; interaction
		// is cut at once, not after the fade.
		page.DOKill(false);
		page.interactable = false;
		page.blocksRaycasts = false;
		return page.DOFade(0f, 0.3f);
	}

	private void ShowOtherPage(MazeSizeEnum catalogPage)
	{
		// The fade-out is not awaited, so it and the new page's fade-in run side by side over 0.3
		// s.
		this.HideCurrentPage();
		this._currentCatalogPage = catalogPage;
		// Only the size changes; the current difficulty is kept.
		MazeInfo.CurrentInfo = new MazeInfo(catalogPage, MazeInfo.CurrentInfo.Difficulty);
		base.StartCoroutine(this.ShowCurrentPage());
	}

	private void InitAllPages()
	{
		foreach (CanvasGroup page in this._canvasGroupsPages)
		{
			// Every page starts hidden and non-interactive; ShowCurrentPage reveals one.
			page.alpha = 0f;
			page.interactable = false;
			page.blocksRaycasts = false;
		}
	}

	private IEnumerator ShowCurrentPage()
	{
		CanvasGroup page = this._canvasGroupsPages[this.GetCatalogPageIndex(this._currentCatalogPage)];
		page.DOKill(false);
		page.interactable = true;
		page.blocksRaycasts = true;
		// Each page shown starts scrolled to its left end.
		this._scrollRect.horizontalNormalizedPosition = 0f;
		yield return page.DOFade(1f, 0.3f).WaitForCompletion();
	}

	public void OnSettingsButtonClick()
	{
		GlobalSceneUIController.instance.SettingsPopupUIController.Open();
	}

	public void OnShopButtonClick()
	{
		GlobalSceneUIController.instance.ShopPopupUIController.Open();
	}

	public void DebugGoToTestMenuScene()
	{
	}

	[SerializeField]
	[Header("Controllers")]
	private CatalogUIController _catalogUIController;

	[SerializeField]
	private LevelPanelUIController _levelPanelUIController;

	[SerializeField]
	private StatPanelUIController _statPanelUIController;

	[SerializeField]
	private ScrollRect _scrollRect;

	[SerializeField]
	private Image _scrollViewBGImage;

	/// <summary>
	/// Also caps the scroll itself; a value of 0 clamps scrolling to a stop and sends 0 to the
	/// shader.
	/// </summary>
	[SerializeField]
	private float _maxVelocityScrollAnimation;

	/// <summary>
	/// Multiplies Time.deltaTime in Update's Lerp; larger values make the background follow the
	/// scroll speed faster.
	/// </summary>
	[SerializeField]
	private int _scrollRectVelocityAnimationDamping;

	[SerializeField]
	private CanvasGroup _s_catalog;

	[SerializeField]
	private CanvasGroup _m_catalog;

	[SerializeField]
	private CanvasGroup _l_catalog;

	[SerializeField]
	private CanvasGroup _xl_catalog;

	private CanvasGroup[] _canvasGroupsPages;

	private MazeSizeEnum _currentCatalogPage;

	/// <summary>
	/// Input gate shared by launcher taps and size buttons.
	/// </summary>
	private bool _listenToUserInput;

	private float _lastScrollVelocity;

	/// <summary>
	/// Smoothed speed ratio in 0..1 that is sent to the background material.
	/// </summary>
	private float _lastScrollMaterialPercent;

	/// <summary>
	/// Time of the last accepted size tap, used for the 0.25 s debounce.
	/// </summary>
	private float lastButtonTap;
}

[RequireComponent(typeof(Image))]
public class CatalogShapeUIController : MonoBehaviour
{
	private void Awake()
	{
	}

	public void DisplayAsLocked()
	{
	}

	public void AnimateUnlock()
	{
	}

	private Image _image;

	private bool _isLocked;
}
