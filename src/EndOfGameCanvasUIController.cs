/*
 * Drives the end-of-game overlay. ShowEndOfGameWin or ShowEndOfGameLost records the result, gives
 * the progress material a random colour, makes the canvas interactive and restarts the
 * DoShowEndOfGameLevelUp coroutine. That coroutine reads the statistics of the mode whose index is
 * stored in PlayerPrefs "currentpath", picks a result text key, prepares the tile counter, gauge,
 * badge, pictos and buttons, then starts DOTween animations with staggered delays. The next and
 * restart buttons change GameManager state, fade the canvas out and reload the Game scene. The
 * shared state is _hasWon, _canvasGroup and the two materials cached in Awake.
 */
using System;
using System.Collections;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class EndOfGameCanvasUIController : MonoBehaviour
{
    /// <summary>
    /// Assigned only in ShowEndOfGameWin and ShowEndOfGameLost. DoTransitionFadeOut and
    /// AnimateShowButtons use it, so one of those show methods has to run before a button can
    /// trigger a reload.
    /// </summary>
    private CanvasGroup _canvasGroup;
    /// <summary>
    /// True after ShowEndOfGameWin and false after ShowEndOfGameLost. OnNextButtonClick reads it to
    /// decide whether the maze index moves on.
    /// </summary>
    private bool _hasWon;

    [SerializeField] private Image _gradientImage;
    [SerializeField] private Transform _maskHoleTransform;
    [SerializeField] private Image _maskedBackgroundImage;
    [SerializeField] private Image _progressImage;
    [SerializeField] private CanvasGroup _tilePanelCanvasGroup;
    [SerializeField] private TextMeshProUGUI _tileText;
    [SerializeField] private CanvasGroup _badgeAndPictoPanelCanvasGroup;
    [SerializeField] private Image _badgeImage;
    [SerializeField] private Image _badgeBackgroundImage;
    [SerializeField] private GameModePictoUIController _rightPicto, _leftPicto;
    [SerializeField] private Image _centralImage;
    [SerializeField] private Transform _rayTransform;
    [SerializeField] private TextMeshProUGUI _resultText;
    [SerializeField] private Image _resultImage;
    [SerializeField] private GameObject _levelUpEffect;
    [SerializeField] private CanvasGroup _buttonsPanelCanvasGroup;
    [SerializeField] private Button _nextButton, _restartButton;

    /// <summary>
    /// Shader properties such as _GaugeValue, _RenderProbe, _Position and _Color1 are written
    /// straight onto these cached materials.
    /// </summary>
    private Material _progressImageMat, _gradientImageMat;
    /// <summary>
    /// Resting Y of the result text, so ResetResultTextOrPicto can put it back before each bounce
    /// up to 100.
    /// </summary>
    private float _initialResultY;
    /// <summary>
    /// Sits on the same object as _resultText. The enum overload of AnimateShowText fills its Texts
    /// list, and the reset clears it.
    /// </summary>
    private TextAlternativeController _textAlternativeController_Bravo;

    private void Awake()
    {
        _gradientImageMat = _gradientImage.material;
        _progressImageMat = _progressImage.material;

        _initialResultY = _resultText.rectTransform.anchoredPosition.y;
        _textAlternativeController_Bravo = _resultText.GetComponent<TextAlternativeController>();

        // Listeners are added once here, so each click runs its handler exactly once.
        _nextButton.onClick.AddListener(OnNextButtonClick);
        _restartButton.onClick.AddListener(OnRestartButtonClick);
    }

    /// The next maze of the pack after a win, in the same session; the same maze again after a loss.
    private void OnNextButtonClick()
    {
        GameManager manager = GameManager.Instance;
        // After a win the stored index is replaced by CalculateNextMazePackIndex; after a loss it
        // stays the same.
        if (_hasWon)
            SaveState.currentMazePackIndex = manager.LevelsCatalog.CalculateNextMazePackIndex(manager.CurrentPack, SaveState.currentMazePackIndex);
        // The time limit is read from the maze at the index just settled, so it matches the maze
        // that will be loaded. AttemptNb is reset for both a win and a loss.
        manager.NbSecondToCompleteCurrentPack = manager.LevelsCatalog.GetMazePack(manager.CurrentPack).GetMazeSO(SaveState.currentMazePackIndex).NbSecondToComplete;
        manager.AttemptNb = 0;
        StartCoroutine(DoReloadGame());
    }

    /// The same maze again, a new try.
    private void OnRestartButtonClick()
    {
        // Only the attempt counter changes; the maze index and the time limit are kept as they
        // are.
        GameManager.Instance.AttemptNb++;
        StartCoroutine(DoReloadGame());
    }

    private IEnumerator DoReloadGame()
    {
        // The scene loads only after the fade has run its full duration.
        yield return DoTransitionFadeOut();
        SceneManager.LoadScene(ChangeSceneNames.Game);
    }

    public IEnumerator DoTransitionFadeOut(float duration = 0.6f)
    {
        // Input is switched off before the fade, so the buttons cannot be clicked again while it
        // runs.
        _canvasGroup.interactable = false;
        _canvasGroup.blocksRaycasts = false;

        // Alpha goes from 1 to 0 over duration, and the wait below lasts the same time (0.6 s by
        // default).
        DOVirtual.Float(1, 0, duration, t => _canvasGroup.alpha = t);

        yield return new WaitForSeconds(duration);
    }

    #region MASKED BACKGROUND

    private void ResetMaskedBackground()
    {
        // Restores the start values that AnimateShowMaskedBackground tweens from: _RenderProbe 0,
        // a fixed _Position and a hole scaled to zero.
        _gradientImageMat.SetFloat("_RenderProbe", 0);
        _gradientImageMat.SetVector("_Position", new Vector4(0.4502171f, 0.4350649f, 1, 1));
        _maskHoleTransform.localScale = Vector3.zero;
    }

    private void AnimateShowMaskedBackground(float delay = 0.0f, float duration = 0.5f)
    {
        // Both tweens start from the current shader values, so a second call carries on from
        // wherever the first left off. _Position.x moves to 0.8 and _RenderProbe to 1 over
        // duration. The hole scales in 0.2 s later over duration + 0.1, which is 0.6 s with the
        // defaults.
        var startColorFactor = _gradientImageMat.GetFloat("_RenderProbe");
        var startXPos = _gradientImageMat.GetVector("_Position").x;

        Sequence sequence = DOTween.Sequence();
        DOVirtual.Float(startXPos, 0.8f, duration, x =>
        {
            var pos = _gradientImageMat.GetVector("_Position");
            pos.x = x;
            _gradientImageMat.SetVector("_Position", pos);
        });
        DOVirtual.Float(startColorFactor, 1, duration, x => _gradientImageMat.SetFloat("_RenderProbe", x));
        sequence.Insert(0.2f, _maskHoleTransform.DOScale(1, duration + 0.1f).SetEase(Ease.OutCubic));
    }

    #endregion

    #region BADGE AND PICTO

    private void SetupGaugeBadgeAndPicto(bool hasWin)
    {
        // Everything that later bounces or grows starts out hidden: both pictos, the central image
        // and the ray, whose scale is zero.
        _leftPicto.gameObject.SetActive(false);
        _rightPicto.gameObject.SetActive(false);
        _centralImage.gameObject.SetActive(false);
        _rayTransform.localScale = Vector3.zero;

        var statsCtrl = FindObjectOfType<StatisticsController>();
        // The mode index is a PlayerPrefs string parsed as an int. Int32.Parse throws if the
        // string is not a number.
        int currentGameMode = Int32.Parse(PlayerPrefs.GetString("currentpath"));
        var statistics = statsCtrl._statistics[currentGameMode];
        var gauge = statistics.Gauge;
        var nextLvlFirstWinSpritePath = statistics.NextLvlFirstWinSpritePath;

        // BADGE
        int nextLvl = gauge.Lvl + 1;
        // The badge shows the coming level. For example, Lvl 2 loads "Sprites/Badges/BadgeS_L3".
        _badgeImage.sprite =
            Resources.Load<Sprite>("Sprites/Badges/BadgeS_L" + nextLvl);
        _badgeBackgroundImage.transform.localScale = gauge.GetBadgeBackgroundScale();
        _badgeBackgroundImage.sprite = gauge.GetBadgeBackgroundSprite();
        _badgeBackgroundImage.color = gauge.GetBadgeBackgroundColor();

        // PICTO LEFT
        var sprL = Resources.Load<Sprite>("Sprites/Pictos/" + gauge.ControllerName);
        _leftPicto.SetCurrentSprite(sprL, gauge.ControllerName.Equals(StatisticsController.MonkeyController));

        // PICTO CENTRAL
        _centralImage.sprite = Resources.Load<Sprite>(nextLvlFirstWinSpritePath);

        // PICTO RIGHT
        Sprite spriteR = null;
        // When the next level is 3 or less, the right picto shows the current controller.
        // Otherwise gauge.UpdateController changes the gauge first, so the sprite and the Monkey
        // check below use the updated ControllerName. Both branches activate the right picto.
        if (gauge.Lvl + 1 <= 3)
        {
            spriteR = Resources.Load<Sprite>("Sprites/Pictos/" + gauge.ControllerName);
            _rightPicto.gameObject.SetActive(true);
        }
        else
        {
            gauge.UpdateController(statistics.Name);
            spriteR = Resources.Load<Sprite>("Sprites/Pictos/" + gauge.ControllerName);
            _rightPicto.gameObject.SetActive(true);
        }

        _rightPicto.SetCurrentSprite(spriteR, gauge.ControllerName.Equals(StatisticsController.MonkeyController));
    }

    private void AnimateShowGaugeBadgeAndPicto(float delay = 0.0f, float duration = 0.5f)
    {
        var statsCtrl = FindObjectOfType<StatisticsController>();
        int currentGameMode = Int32.Parse(PlayerPrefs.GetString("currentpath"));
        var statistics = statsCtrl._statistics[currentGameMode];
        var gauge = statistics.Gauge;

        // Looks for the central picto under SQCGoodController by its exact GameObject name.
        // Array.Find returns null when there is no match, and that case is checked inside
        // OnComplete.
        var sqcGoodCtrl = FindObjectOfType<SQCGoodController>();
        var pictoGood = Array.Find(sqcGoodCtrl.GetComponentsInChildren<GameModePictoUIController>(),
            ctrl => ctrl.gameObject.name.Equals("GameModePictoUIController_Diplodocus_Central"));

        _badgeAndPictoPanelCanvasGroup.alpha = 1;
        _badgeAndPictoPanelCanvasGroup.blocksRaycasts = true;
        _badgeAndPictoPanelCanvasGroup.interactable = true;

        // Fragment count before this game's gain. For example, CurrentFrags 7 and
        // JustWinRemainingFrags 3 give 4. The bar is set to the progress for 4 at once and then
        // tweened up to the progress for 7.
        var gaugeOldFrags = gauge.CurrentFrags - statistics.JustWinRemainingFrags;

        _progressImageMat.SetColor("_GaugeColor", gauge.GetLastDifficultyColor());
        _progressImageMat.SetFloat("_GaugeValue",
            gauge.GetProgressPercentForNextTile(gaugeOldFrags));

        _gradientImageMat.SetColor("_ColorStart", gauge.GetLastDifficultyColor());


        Sequence sequence = DOTween.Sequence();
        sequence
            .AppendInterval(delay);
        // On a new level the badge shrinks to 0 in duration/2, then grows back to 1 with OutBack.
        // The gradient's _ColorEnd moves to the level colour after a 0.5 s delay.
        if (statistics.JustWinNewLevel)
        {
            sequence.Insert(0, _badgeImage.transform.DOScale(0, duration / 2));
            sequence.Insert(duration / 2, _badgeImage.transform.DOScale(1, duration).SetEase(Ease.OutBack));
            sequence.Insert(0,
                _gradientImageMat.DOColor(gauge.GetAbsoluteLvlColor((int)gauge.LastDifficulty), "_ColorEnd", 0.5f)
                    .SetDelay(0.5f));
        }

        // Runs twice as long at MaxLevel. On a new level, OnComplete bounces the central picto: to
        // Monkey when this was the last level-up and the controller is not already Monkey, or to
        // the current controller when it was not the last level-up. With a last level-up and a
        // Monkey controller the picto stays as it is. The restart button is then shown.
        sequence.Insert(0.2f,
            DOVirtual.Float(gaugeOldFrags / gauge.CurrentGaugeMax,
                gauge.GetProgressPercentForNextTile(gauge.CurrentFrags),
                gauge.Lvl == StatisticsController.MaxLevel ? duration * 2 : duration,
                x => _progressImageMat.SetFloat("_GaugeValue", x)).SetDelay(0.2f).OnComplete(() =>
            {
                if (statistics.JustWinNewLevel)
                {
                    if (pictoGood != null)
                    {
                        if (gauge.IsLastLvlUp() && !gauge.ControllerName.Equals(StatisticsController.MonkeyController))
                        {
                            pictoGood.SetCurrentSpriteBounce(StatisticsController.MonkeyController, false);
                        }
                        else if (!gauge.IsLastLvlUp())
                        {
                            pictoGood.SetCurrentSpriteBounce(gauge.ControllerName,
                                gauge.ControllerName.Equals(StatisticsController.MonkeyController));
                        }
                    }

                    _restartButton.gameObject.SetActive(true);
                }
            }));

        if (statistics.JustWinNewLevel)
        {
            // The left picto bounces at delay/4. The right picto bounces to the next controller at
            // duration on the last level-up and at duration/2 otherwise (1 s or 0.5 s when
            // duration is 1).
            sequence.Insert(delay / 4,
                _leftPicto.SetCurrentSpriteBounce(gauge.ControllerName,
                    gauge.ControllerName.Equals(StatisticsController.MonkeyController)));
            sequence.Insert(duration / (gauge.IsLastLvlUp() ? 1 : 2),
                _rightPicto.SetCurrentSpriteBounce(gauge.GetNextController(),
                    gauge.GetNextController().Equals(StatisticsController.MonkeyController)));
        }

        // The effect grows in duration/2 at MaxLevel and duration/4 otherwise; the gradient image
        // takes 2 s.
        sequence.Insert(0.2f, _levelUpEffect.transform.DOScale(1f,
            gauge.Lvl == StatisticsController.MaxLevel ? duration / 2 : duration / 4));
        sequence.Insert(0.2f, _gradientImage.transform.DOScale(1f, 2f));
    }

    private IEnumerator DoAnimateBadgeLevelUp(int nextLvl, float delay = 0.0f, float duration = 0.5f)
    {
        yield break;
    }

    #endregion

    #region BUTTONS

    private void SetupButtons(bool display, bool showRestartInsteadOfNext = false)
    {
        // Alpha, raycasts and interactable all follow display. Exactly one of the two buttons is
        // active.
        _buttonsPanelCanvasGroup.alpha = display ? 1 : 0;
        _buttonsPanelCanvasGroup.blocksRaycasts = display;
        _buttonsPanelCanvasGroup.interactable = display;

        if (showRestartInsteadOfNext)
        {
            _nextButton.gameObject.SetActive(false);
            _restartButton.gameObject.SetActive(true);
        }
        else
        {
            _nextButton.gameObject.SetActive(true);
            _restartButton.gameObject.SetActive(false);
        }
    }

    private void AnimateShowButtons(float delay = 0.0f, float duration = 0.5f)
    {
        // Stops tweens still running on these targets before the fade-out tweens below are added.
        _canvasGroup.DOKill();
        _levelUpEffect.transform.DOKill();
        _gradientImage.transform.DOKill();

        Sequence sequence = DOTween.Sequence();
        sequence
            .AppendInterval(delay);
        // Every fade sits at delay + duration. For example, the call with delay 6.6 and duration
        // 0.5 starts the fades at 7.1 s and ends them 0.25 s later. The buttons become clickable
        // only when the whole sequence completes.
        sequence.Insert(delay + duration, _levelUpEffect.transform.DOScale(0f, duration / 2));
        sequence.Insert(delay + duration, _gradientImage.DOFade(0f, duration / 2));
        sequence.Insert(delay + duration, _maskedBackgroundImage.DOFade(0f, duration / 2));
        sequence.Insert(delay + duration, _badgeBackgroundImage.DOFade(0f, duration / 2));
        sequence.Insert(delay + duration, _buttonsPanelCanvasGroup.DOFade(1f, duration / 2));
        sequence.OnComplete(() => _buttonsPanelCanvasGroup.interactable = _buttonsPanelCanvasGroup.blocksRaycasts = true);
    }

    #endregion

    #region COUNTER TILE

    private void SetupTileCounter(bool display = true)
    {
        // A running fade is killed first so it cannot overwrite the alpha set here. The counter
        // text restarts at "0".
        _tilePanelCanvasGroup.DOKill();
        _tilePanelCanvasGroup.alpha = display ? 1 : 0;
        _tileText.text = "0";
    }

    private void AnimateShowTileCounter(int endValue, float delay = 0.0f, float duration = 1.6f)
    {
        _tilePanelCanvasGroup.DOFade(1, duration / 4).SetDelay(delay);
        // Counts from 0 to endValue with OutCubic, rounding each frame. For example, endValue 40
        // over 1.6 s shows 0 to 40. SetLink ties the tween to this GameObject.
        DOVirtual.Float(0, endValue, duration, x => _tileText.text = Mathf.RoundToInt(x).ToString())
            .SetEase(Ease.OutCubic).SetDelay(delay).SetLink(gameObject);
    }

    #endregion

    #region GAUGE BAR ANIM

    private void AnimateIncreaseGauge(float endPercent, float delay = 0.0f, float duration = 0.5f)
    {
        // Starts from the current _GaugeValue, so the bar only moves on from where it is.
        DOVirtual.Float(_progressImageMat.GetFloat("_GaugeValue"), endPercent, duration,
            x => _progressImageMat.SetFloat("_GaugeValue", x)).SetDelay(delay).SetLink(gameObject);
    }

    #endregion

    #region RAY

    private void ResetRay()
    {
        // A Y scale of 0 hides the ray. AnimateShowRay grows Y to 0.66, then repeats a 180° Y turn
        // every 5 s without end, starting after delay + duration.
        _rayTransform.localScale = new Vector3(1.5f, 0, 1.5f);
    }

    private void AnimateShowRay(float delay = 0.0f, float duration = 0.5f)
    {
        Sequence sequence = DOTween.Sequence();
        sequence
            .AppendInterval(delay);
        sequence.Insert(0, _rayTransform.DOScale(new Vector3(1.5f, 0.66f, 1.5f), duration));
        _rayTransform.DORotate(new Vector3(0, 180f, 0), 5f, RotateMode.FastBeyond360).SetEase(Ease.Linear)
            .SetLoops(-1).SetDelay(delay + duration);
    }

    #endregion

    #region ALTERNATIVES RESULTS

    private void ResetResultTextOrPicto()
    {
        // Each result animation calls this first: text alpha 0, Y restored, text and alternatives
        // emptied, star scaled to zero.
        var color = _resultText.color;
        color.a = 0;
        _resultText.color = color;

        var pos = _resultText.rectTransform.anchoredPosition;
        pos.y = _initialResultY;
        _resultText.rectTransform.anchoredPosition = pos;

        _resultText.text = "";
        _textAlternativeController_Bravo.Texts.Clear();

        _resultImage.transform.localScale = Vector3.zero;
    }

    private void AnimateShowText(string txt, float delay = 0.0f, float duration = 0.5f)
    {
        ResetResultTextOrPicto();

        _resultText.text = txt;

        Sequence sequence = DOTween.Sequence();
        sequence
            .AppendInterval(delay);
        // Fading in and bouncing up to anchored Y 100 run together from delay.
        sequence.Insert(delay, _resultText.DOFade(1, duration));
        sequence.Insert(delay,
            _resultText.rectTransform.DOAnchorPosY(100, duration).SetEase(Ease.OutBounce));
    }

    private void AnimateShowText(TextsEnum textEnum, float delay = 0.0f, float duration = 0.5f)
    {
        ResetResultTextOrPicto();
        // The text comes from the ResultTextScriptableObject found through IOCController and is
        // chosen by enum rather than assigned directly.
        _textAlternativeController_Bravo.Texts = IOCController.instance.FindSO<ResultTextScriptableObject>().Texts;
        _textAlternativeController_Bravo.CurrentTextEnum = textEnum;

        Sequence sequence = DOTween.Sequence();
        sequence
            .AppendInterval(delay);
        sequence.Insert(delay, _resultText.DOFade(1, duration));
        sequence.Insert(delay,
            _resultText.rectTransform.DOAnchorPosY(100, duration).SetEase(Ease.OutBounce));
    }

    private void AnimateShowStar(float delay = 0.0f, float duration = 0.5f)
    {
        ResetResultTextOrPicto();

        Sequence sequence = DOTween.Sequence();
        sequence
            .AppendInterval(delay);
        sequence.Insert(0, _resultImage.transform.DOScale(1, duration));
    }

    #endregion

    #region ALL

    public IEnumerator DoShowEndOfGameLevelUp()
    {
        var statsCtrl = FindObjectOfType<StatisticsController>();
        int currentGameMode = Int32.Parse(PlayerPrefs.GetString("currentpath"));
        var statistics = statsCtrl._statistics[currentGameMode];

        ResetMaskedBackground();

        ResetResultTextOrPicto();

        // Flags that decide the path. loseLastTry means no attempts are left and no new level was
        // won. hasWin is true on a new level, a new star or loseLastTry.
        var isLastLevel = statistics.CurrentMaxLevelUnlocked == statistics.CurrentMaxLevel;
        var updateBestTile = statistics.TilesUncovered > statistics.ScoreMax;
        var winNewStar = statistics.JustWinNewStar;
        var loseLastTry = statistics.Attempts == 0 && !statistics.JustWinNewLevel;
        var winTutorial = !statistics.JustWinNewLevel && !statistics.HasPlayedBefore &&
                          statistics.TilesUncovered > 0;
        var looseGame = statistics.TilesUncovered == 0 && statistics.Attempts > 0;
        var noUpdate = statistics.TilesUncovered <= statistics.ScoreMax;

        var hasWin = statistics.JustWinNewLevel || winNewStar || loseLastTry;

        var statisticsPassed = "";

        // The checks run in order and the first match wins; if none matches the key stays "". In
        // time mode with a new record the key is "statistics_record&time". Outside time mode
        // without a record it is "statistics_".
        if (statistics.JustWinNewLevel && isLastLevel)
        {
            var isTimeMode = statistics._currentGameMode == GameModeEnum.TimeLimit;
            statisticsPassed = "statistics_"
                               + (updateBestTile ? "record" : "") + (isTimeMode && updateBestTile ? "&" : "")
                               + (isTimeMode ? "time" : "");
        }
        else if (winTutorial)
        {
            statisticsPassed = "statistics_tutorial";
        }
        else if (looseGame)
        {
            statisticsPassed = "statistics_loose";
        }
        else if (noUpdate)
        {
            statisticsPassed = "statistics_no_update";
        }
        else if (updateBestTile)
        {
            statisticsPassed = "statistics_record";
        }


        // If has Win, show new gauge & frag stats else old one
        if (hasWin)
        {
            // Counter and gauge are prepared only when hasWin is true; otherwise they keep their
            // earlier state.
            SetupTileCounter(statistics.JustWinNewLevel);
            SetupGaugeBadgeAndPicto(statistics.JustWinNewLevel);
        }

        // Buttons, setup do not display, only animate
        SetupButtons(false, loseLastTry);

        // A 0.2 s pause after setup, before any animation starts.
        yield return new WaitForSeconds(0.2f);


        // The lose-last-try path shows the ray and the raw key, then the buttons at once, with
        // restart shown instead of next.
        if (loseLastTry)
        {
            AnimateShowRay();
            AnimateShowText(statisticsPassed);
            AnimateShowButtons(0.0f, 0.5f);
        }
        else
        {
            AnimateShowRay();
            AnimateIncreaseGauge(1);
            AnimateShowTileCounter(statistics.TilesUncovered, 0.2f, 1.6f);
            AnimateShowStar(0.0f, 0.5f);
            // The key is wrapped in a white colour tag. The text and the badge wait 1.6 s on a new
            // level, and the buttons appear at 6.6 s.
            AnimateShowText("<color=white>" + statisticsPassed + "</color>", statistics.JustWinNewLevel ? 1.6f : 0,
                0.5f);
            AnimateShowGaugeBadgeAndPicto(statistics.JustWinNewLevel ? 1.6f : 0f, statistics.JustWinNewLevel ? 1 : 0.8f);
            AnimateShowButtons(1.6f + 1.0f + 4f, 0.5f);
        }
    }

    public void ShowEndOfGameWin()
    {
        _hasWon = true;
        // A random HSV colour is turned into hex and back into a Color for _Color1.
        // StopAllCoroutines then stops any show or reload coroutine already running before the new
        // one starts.
        _progressImageMat.SetColor("_Color1",
            ColorItf.HexStringToColor("#" + UnityEngine.Random.ColorHSV().ToHexStringRGBA()));
        _canvasGroup = GetComponent<CanvasGroup>();
        _canvasGroup.interactable = true;
        _canvasGroup.blocksRaycasts = true;

        StopAllCoroutines();
        StartCoroutine(DoShowEndOfGameLevelUp());
    }

    public void ShowEndOfGameLost()
    {
        _hasWon = false;
        _progressImageMat.SetColor("_Color1",
            ColorItf.HexStringToColor("#" + UnityEngine.Random.ColorHSV().ToHexStringRGBA()));
        _canvasGroup = GetComponent<CanvasGroup>();
        _canvasGroup.interactable = true;
        _canvasGroup.blocksRaycasts = true;

        StopAllCoroutines();
        StartCoroutine(DoShowEndOfGameLevelUp());
    }

    #endregion
}
