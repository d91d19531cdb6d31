/*
 * Runs the heads-up display of a maze level: it reads touch swipes, turns them into tile moves
 * sent to GameController, and shows the timer, the move counters, the hint button and the pause
 * and hint popups. Start measures the canvas diagonal used to ignore short swipes. When the
 * tutorial flag is unset, Start also freezes time for a swipe tutorial that the first accepted
 * swipe ends. Setup configures the timer and counter panels and turns touch listening on or off
 * from the input mode, while the end-of-game methods stop input, record statistics and open the
 * end screen. A hint comes either from the saved hint count or from a rewarded video, and both
 * paths end in AdController_OnRewardFullyWatched, which marks the next move as hint-assisted.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameUIController : MonoBehaviour
{
    [SerializeField] GameObject _backButton;
    [SerializeField] GameObject _hintButton;
    [SerializeField] TextMeshProUGUI _nbHintText;
    [SerializeField] GameObject _swipeTutorialPanel;
    [SerializeField] Image _circleSwipeTutorial;
    [SerializeField] CanvasGroup _forbiddenAreaTuto;
    [SerializeField] RectTransform _rectForbiddenAreaTuto;
    /// <summary>
    /// Fetched only in Start's tutorial branch; StopSwipeTutorial uses it and is reached only while
    /// _isSwipeTutorial is true, which is set in that same branch.
    /// </summary>
    Animator _swipeTutorialAnimator;

    [SerializeField] TimerPanelUIController _timerPanelUIController;
    [SerializeField] MoveCounterUIController _tileCounterPanelUIController;
    [SerializeField] MoveCounterUIController _swipeCounterPanelUIController;
    
    
    [SerializeField] PausePopupUIController _pausePopupUIController;
    [SerializeField] HintPopupUIController _hintPopupUIController;
    [SerializeField] NotificationController _notificationController;
    [SerializeField] PictoNotificationPanelUIController _pictoNotificationPanelUIController;
    
    GameController _gameController;

    // Input
    bool _listenToUserInput = false;
    /// <summary>
    /// In Swipe mode Update turns touches into moves; in Move mode ManageInput does nothing and
    /// Setup turns listening off. SetupAsSwipeTutorial switches to Move.
    /// </summary>
    GameInputModeEnum _gameInputMode = GameInputModeEnum.Swipe;
    Vector2 _swipeOrigin;
    bool _isSwiping = false;
    float _swipeStartTime;
    /// <summary>
    /// Squared canvas diagonal, compared with the squared swipe length so no square root is needed.
    /// The hint flag is set by the reward handler, sent with the next swipe move, then cleared.
    /// </summary>
    float _sqrDiagonal;    bool _currentMoveHasConsumedAnHint = false;
    
    bool _hasTimer = false;
    bool _hasTileCounter = false;
    bool _isSwipeTutorial = false;


    /// <summary>
    /// Kept so OnCloseHintPopupButtonClick can stop a pending reveal before starting a new one.
    /// </summary>
    Coroutine _showHintButtonCoroutine = null;
    int _nbHintsGiven;

    void Awake()
    {
        _gameController = GameObject.FindObjectOfType<GameController>();

        // Fades the circle's alpha to 1 over 6 seconds and restarts from its starting color
        // forever; SetLink kills the tween with this object.
        _circleSwipeTutorial.DOColor(new Color(_circleSwipeTutorial.color.r, _circleSwipeTutorial.color.g, _circleSwipeTutorial.color.b, 1f), 6).SetLoops(-1, LoopType.Restart).SetLink(gameObject);

    }

    IEnumerator Start()
    {
        RectTransform canvasRectTransform = (RectTransform)transform;
        // Example: a 1080x1920 canvas gives 1166400 + 3686400 = 4852800, so the 0.5% swipe
        // threshold in ManageMoveInput is 24264, and swipes shorter than about 156 units are
        // ignored.
        _sqrDiagonal = canvasRectTransform.rect.width * canvasRectTransform.rect.width + canvasRectTransform.rect.height * canvasRectTransform.rect.height;

        UpdateNbHintIndicator();

        // Resumes on the next frame, so the pause popup state and the timer animation are handled
        // after the first frame rather than during Start.
        yield return null;

        // to fix a bug with the timer on menu scene... idk
        if (_pausePopupUIController.IsOpen == false)
        {
            // Shrinks the timer to 0.7 scale, then after one second it rocks to -30 degrees and
            // back forever.
            _timerPanelUIController.transform.trLocalScale(new Vector3(.7f, .7f, 1f), Duration.UI_DURATION_ANIMATION_MEDIUM, Ease.OutBack, gameObject);
            _timerPanelUIController.transform.DOLocalRotate(new Vector3(0f, 0f, -30f), Duration.UI_DURATION_ANIMATION_MEDIUM).SetEase(Ease.InOutSine).SetLoops(-1, LoopType.Yoyo).SetDelay(1f).SetLink(gameObject);
        }

        if (!App.Instance.DataManager.GetBoolProgression(Keys.TUTORIAL_COMPLETE, false))
        {
            // The flag is stored before the tutorial runs, so later runs of Start skip this branch
            // even if this tutorial is never finished.
            App.Instance.DataManager.SetBoolProgression(Keys.TUTORIAL_COMPLETE, true);
            // Setup is call in the GameController.GenerateMaze() to reset the ui if needed on a retry
            Setup(_gameController.MazeController.MazeToSolve.par, _gameController.MazeController.NbMovesToGenerate);
            // Frozen time halts scaled-time play. The shake below uses SetUpdate(true) so it still
            // runs on unscaled time, and the disabled resume button keeps the pause popup from
            // leaving the frozen state. The yield break skips the delayed hint button.
            Time.timeScale = 0f;
            _isSwipeTutorial = true;
            _pausePopupUIController.DisableResumeButton();
            _swipeTutorialAnimator = _swipeTutorialPanel.GetComponent<Animator>();
            _swipeTutorialAnimator.enabled = true;
            _swipeCounterPanelUIController.transform.DOShakeScale(1f, 0.1f, 10, 90, false).SetUpdate(true).SetLoops(-1).SetDelay(1).SetLink(gameObject);
            yield break;
        }
       

        // Outside the tutorial, the hint button appears only after ShowHintButtonLater's delay.
        if (_gameController.HasCompleteTheTutorial)
            _showHintButtonCoroutine = StartCoroutine(ShowHintButtonLater());
    }

    void OnDestroy()
    {
        // Don't use DOTween.DOTween.Clear(true) because the ts cleanmanager manually kill tween
        App.Instance.AdsManager.OnRewardFullyWatched -= AdController_OnRewardFullyWatched;
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>Shows the UI set for the maze being played (again on a restart): counters, timer, input.</summary>
    public void Setup()
    {
        gameObject.SetActive(true);
        // Closing the popup here lets a restart started from it return straight to play.
        if (_pausePopupUIController.IsOpen)
            _pausePopupUIController.Close();
        Setup(_gameController.MazeController.TimerDuration, _gameController.MazeController.NbMovesToGenerate);
        // Runs after the overload, which decides _hasTimer from the maze's TimerDuration.
        if (_hasTimer)
            _timerPanelUIController.StartTimer();
    }

    public bool CheckIsReadyToAcceptInput()
    {
        return _pausePopupUIController.IsOpen == false && _hintPopupUIController.IsOpen == false;
    }

    /// <summary>Runs the timer down; true when it has just reached 0.</summary>
    public bool TryDecreaseTimer(float timeOffset)
    {
        // Short-circuits, so with no timer or an unstarted one the panel is not touched and false
        // is returned.
        return _hasTimer && _timerPanelUIController.IsStarted && _timerPanelUIController.TryDecreaseTimer(timeOffset);
    }

    /// <summary>The win: kept in the game session, counted in the statistics, then the end-of-game screen.</summary>
    public void ShowEndGameSuccessMessage()
    {
        StopListeningToUserInput();
        int nbTiles = _gameController.MazeController.NbExploredTiles;
        // With no game session the win is not recorded there, but the save, the statistics and the
        // end screen still run.
        SaveState.gameSession?.AddNewUncommittedWin(nbTiles);
        SaveState.Save();
        GameController_OnHasSavedNewUncommittedWin();
        FindObjectOfType<StatisticsController>().RecordGameResult(true, nbTiles);
        FindObjectOfType<EndOfGameCanvasUIController>().ShowEndOfGameWin();
    }

    /// <summary>The game is lost: counted in the statistics, then the end-of-game screen.</summary>
    public void ShowEndGameOverMessage(GameOverEnum gameOver)
    {
        HandleInputGameIsOver(gameOver);
        FindObjectOfType<StatisticsController>().RecordGameResult(false, _gameController.MazeController.NbExploredTiles);
        FindObjectOfType<EndOfGameCanvasUIController>().ShowEndOfGameLost();
    }

    /// <summary>
    /// Undoes Start's tutorial setup: it restores normal time, hides the tutorial panel, kills the
    /// counter shake through DOKill on its transform and re-enables resume.
    /// </summary>
    void StopSwipeTutorial()
    {
        _isSwipeTutorial = false;
        Time.timeScale = 1f;
        _swipeTutorialAnimator.enabled = false;
        _swipeTutorialPanel.SetActive(false);
        _swipeCounterPanelUIController.transform.DOKill();
        _pausePopupUIController.EnableResumeButton();
    }

    public void SetupAsSwipeTutorial()
    {
        _gameInputMode = GameInputModeEnum.Move;
    }

    public void Setup(int nbSecondToComplete, int nbTileToComplete)
    {
        // Alpha 0 keeps the forbidden-area tutorial invisible at each setup.
        _forbiddenAreaTuto.alpha = 0f;
        
        // The timer shows when the maze's TimerDuration is positive; its length comes from the
        // current pack's seconds in GameManager.
        if (_gameController.MazeController.TimerDuration > 0)
        {
            _hasTimer = true;
            _timerPanelUIController.Setup(App.Instance.GameManager.NbSecondToCompleteCurrentPack);
        }
        else
        {
            _hasTimer = false;
            _timerPanelUIController.gameObject.SetActive(false);
        }

        // The swipe counter starts from the maze's par, the tile counter from NbMovesToGenerate.
        // Neither branch hides the other mode's panel.
        if (_gameInputMode == GameInputModeEnum.Swipe)
        {
            _swipeCounterPanelUIController.gameObject.SetActive(true);
            _swipeCounterPanelUIController.Setup(_gameController.MazeController.MazeToSolve.par);
        }
        else
        {
            _tileCounterPanelUIController.gameObject.SetActive(true);
            _tileCounterPanelUIController.Setup(_gameController.MazeController.NbMovesToGenerate);
        }

        /// Input
        switch (_gameInputMode)
        {
            case GameInputModeEnum.Swipe:
                StartListeningToUserInput();
                break;
            case GameInputModeEnum.Move:
                // With listening off, ManageMoveInput returns at once, so touches are ignored in
                // Move mode.
                StopListeningToUserInput();
                break;
        }
    }

    void Update()
    {
        ManageInput();
    }

    void ManageInput()
    {
        switch (_gameInputMode)
        {
            case GameInputModeEnum.Swipe:
                ManageMoveInput();
                break;
            case GameInputModeEnum.Move:
                // Nothing, _gameInputMode is manage by UIControllerShowElementsButton.cs
                break;
        }
    }

    void ManageMoveInput()
    {
        if (_listenToUserInput == false)
            return;

        // An open popup makes the method return, which drops the remaining touches of this frame,
        // not just the current one.
        foreach (Touch touch in Input.touches)
        {
            // Ignore touch if on pausePopup
            if (_pausePopupUIController.IsOpen)
                return;
            
            // Ignore touch if on hintPopup
            if (_hintPopupUIController.IsOpen)
                return;

            switch (touch.phase)
            {
                case TouchPhase.Began:
                    // The origin is kept until Ended, where the swipe vector is measured from it.
                    _swipeOrigin = touch.position;
                    _isSwiping = true;
                    _swipeStartTime = Time.time;
                    break;
                case TouchPhase.Ended:

                    if (_isSwiping)
                    {
                        Vector2 delta = touch.position - _swipeOrigin;

                        // A swipe under 0.5% of the squared diagonal is dropped without moving;
                        // _isSwiping stays true.
                        if (delta.sqrMagnitude < _sqrDiagonal * 0.005)
                            return;

                        // The first accepted swipe ends the tutorial and restores time before the
                        // move is made.
                        if (_isSwipeTutorial)
                            StopSwipeTutorial();

                        // Angle from straight up, counterclockwise positive: a swipe right gives
                        // -90, left gives 90, down gives 180.
                        float angle = Vector2.SignedAngle(Vector2.up, delta);

                        Vector2 tileDirection = _gameController.GetTileDirection(angle);
                        _gameController.TryInputMoveOnSwipe(tileDirection, _currentMoveHasConsumedAnHint);
                        // Cleared right after the move, so a hint marks only the first move that
                        // follows it.
                        _currentMoveHasConsumedAnHint = false;
                    }

                    break;
            }
        }
    }

    void HandleMoveInput(float angle)
    {
        // Sends the origin and angle for a manual move, then clears the hint flag as the swipe
        // path does.
        _gameController.TryManualMoveHero(_swipeOrigin, angle, _currentMoveHasConsumedAnHint);

        _currentMoveHasConsumedAnHint = false;
    }

    void HandleGoBackToCatalog()
    {
        ChangeSceneManager.GoToGameLevelCatalog();
    }

    void HandleInputGameIsOver(GameOverEnum gameOverEnum)
    {
        StopListeningToUserInput();
    }

    void StartListeningToUserInput()
    {
        _listenToUserInput = true;
    }

    void StopListeningToUserInput()
    {
        _listenToUserInput = false;
    }

    #region Cheat

    public void OnCheatWinButtonClick()
    {
        _gameController.CheatWinGame();
    }

    #endregion

    #region Hint

    public void OnHintButtonClick()
    {
        // Start next reference mazeGenerated
        _gameController.MazeController.PrepareNextMazeGeneration();

        // Hidden until ShowHintButtonLater shows it again. With saved hints, that happens below;
        // otherwise the popup's close or video button starts it through
        // OnCloseHintPopupButtonClick.
        _hintButton.SetActive(false);
        // A saved hint shows the way at once; with none left, the popup offers the video
        if (SaveState.UserData.NbHint > 0)
        {
            // Spends one saved hint, saves it, refreshes the count and applies the reward
            // directly, without a video.
            SaveState.UserData.OffsetHint(-1);
            SaveState.ForceUserData(SaveState.UserData);
            UpdateNbHintIndicator();
            AdController_OnRewardFullyWatched(this, EventArgs.Empty);
            _showHintButtonCoroutine = StartCoroutine(ShowHintButtonLater());
        }
        else
            _hintPopupUIController.Open();
        _nbHintsGiven += 1;
    }

    IEnumerator ShowHintButtonLater(float delay = 5f)
    {
        _hintButton.SetActive(false);
        // Waits the delay (5 by default) through WaitForTimelineSeconds, then until both popups
        // are closed.
        yield return new WaitForTimelineSeconds(delay, _gameController);

        yield return new WaitUntil(() => _pausePopupUIController.IsOpen == false);
        yield return new WaitUntil(() => _hintPopupUIController.IsOpen == false);

        _hintButton.SetActive(true);
    }

    /// ADS !
    public void OnAdsVideoButtonClick()
    {
        // Start next reference mazeGenerated
        _gameController.MazeController.PrepareNextMazeGeneration();

        // Closing the popup also restarts the delayed hint button.
        OnCloseHintPopupButtonClick();
        App.Instance.AdsManager.OnRewardFullyWatched -= AdController_OnRewardFullyWatched;
        // Removing the handler before adding it keeps it registered once, however many videos are
        // shown; OnDestroy removes it for good.
        App.Instance.AdsManager.OnRewardFullyWatched += AdController_OnRewardFullyWatched;
        App.Instance.AdsManager.ShowRewardVideo();

        Helps.GameActionTrackCta(Helps.GameCta.solution_seen, str1: LevelConfigManager.GetChapter(App.Instance.GameManager.CurrentPack).ToString(), value1: App.Instance.GameManager.CurrentLevel);
    }

    public void OnCloseHintPopupButtonClick()
    {
        _hintPopupUIController.Close();

        // Stopping the pending reveal keeps a single ShowHintButtonLater running from this path.
        if (_showHintButtonCoroutine != null)
            StopCoroutine(_showHintButtonCoroutine);

        _showHintButtonCoroutine = StartCoroutine(ShowHintButtonLater());
    }

    public void AdController_OnRewardFullyWatched(object sender, EventArgs args)
    {
        _gameController.ReduceMaze(App.Instance.GameConfig.NbSecondsForVideoHint, true);
        _currentMoveHasConsumedAnHint = true;
        // Restores normal time only if it was frozen, as in the tutorial; any other time scale is
        // left unchanged.
        Time.timeScale = Time.timeScale == 0 ? 1 : Time.timeScale;
    }

    public void AdController_OnResumeAfterReward(object sender, EventArgs args)
    {
        Debug.Log("#GameUIController : AdController_OnResumeAfterReward()");
    }

    void UpdateNbHintIndicator()
    {
        // Reads the saved hint count, so call it after each change to the count.
        _nbHintText.text = SaveState.UserData.NbHint.ToString();
    }

    #endregion
    
    #region Pause

    public void OnPauseButtonClick()
    {
        Helps.GameActionTrackCta(Helps.GameCta.pause_open, str1: LevelConfigManager.GetChapter(App.Instance.GameManager.CurrentPack).ToString(), value1: App.Instance.GameManager.CurrentLevel);

        _pausePopupUIController.Open();
    }

    public void OnResumeButtonClick()
    {
        Helps.GameActionTrackCta(Helps.GameCta.pause_continue, str1: LevelConfigManager.GetChapter(App.Instance.GameManager.CurrentPack).ToString(), value1: App.Instance.GameManager.CurrentLevel);

        _pausePopupUIController.Close();
    }

    public void OnMenuButtonClick()
    {
        App.Instance.GameManager.CurrentMenuStartState = MenuStartState.SHOW_MAIN_MENU;
        Helps.GameActionTrackCta(Helps.GameCta.pause_home, str1: LevelConfigManager.GetChapter(App.Instance.GameManager.CurrentPack).ToString(), value1: App.Instance.GameManager.CurrentLevel);

        // Single mode replaces this scene, so the menu state is set before the load.
        SceneManager.LoadScene(ChangeSceneNames.Catalog, LoadSceneMode.Single);
    }

    public void OnRestartButtonClick()
    {
        Helps.GameActionTrackCta(Helps.GameCta.pause_restart, str1: LevelConfigManager.GetChapter(App.Instance.GameManager.CurrentPack).ToString(), value1: App.Instance.GameManager.CurrentLevel);
        
        // Restarting goes through GameController, which calls Setup() again to reset this UI.
        _gameController.RestartLevel();
    }

    public void OnSettingsButtonClick()
    {
        Helps.GameActionTrackCta(Helps.GameCta.pause_settings, str1: LevelConfigManager.GetChapter(App.Instance.GameManager.CurrentPack).ToString(), value1: App.Instance.GameManager.CurrentLevel);

        // Opens the settings view inside the pause popup.
        _pausePopupUIController.ShowSettings(true);
    }


    #endregion

    #region Events

    public void GameController_OnGameStart()
    {
    }

    public void GameController_OnGameAnimationEnterMazeStart()
    {
    }

    public void GameController_OnAttemptInputMoveHeroResult(bool willMove)
    {
        // The tile counter drops only for moves GameController reports will happen, and it gets
        // its callback from GetEvent.
        if (willMove)
            _tileCounterPanelUIController.DecreaseNbTilesPlayedCounter(callback: _gameController.GetEvent());
    }

    public void GameController_OnHeroHasReachedEndPoint()
    {
        // Stops the countdown once the hero reaches the end, so TryDecreaseTimer no longer reaches
        // 0 in the level's last moments.
        if (_hasTimer)
            _timerPanelUIController.StopTimer();
    }

    public void GameController_OnHasSavedNewUncommittedWin()
    {
    }

    public bool GameController_OnTryDecreaseTileCounter()
    {
        // Always allows the tile counter to decrease.
        return true;
    }

    #endregion
}
