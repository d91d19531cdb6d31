/*
 * Countdown gauge that does not tick on its own. Setup stores the duration, and the caller lowers
 * the remaining time through TryDecreaseTimer. IsStarted is only a flag for the caller, cleared
 * when time runs out.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;

public class TimerPanelUIController : MonoBehaviour
{
    [SerializeField]
    private RectTransform _gaugeTransform;

    [SerializeField]
    private TextMeshProUGUI _timeLeftText;

    private float _initialTimeGauge;
    private float _timeLeft;

    public bool IsStarted { get; private set; }

    public void Setup(float duration)
    {
        _initialTimeGauge = duration;
        _timeLeft = duration;
        RefreshGaugeView();
    }

    #region Timer

    public void StartTimer()
    {
        IsStarted = true;
    }

    public void StopTimer()
    {
        IsStarted = false;
    }

    public bool TryDecreaseTimer(float timeOffset)
    {
        // Remaining time is clamped at 0, so later calls keep returning true and show 0.00s.
        _timeLeft -= timeOffset;
        if (_timeLeft <= 0)
        {
            _timeLeft = 0;
            StopTimer();
        }
        RefreshGaugeView();

        return _timeLeft <= 0;
    }
    #endregion

    #region View

    private void RefreshGaugeView()
    {
        _timeLeftText.text = _timeLeft.ToString("F2") + "s";
        // t is the fraction of time left. With a duration of 10 and 2.5 left, t is 0.25 and
        // anchorMin.x is 0.75, so the gauge shrinks from the left.
        var t = _timeLeft / _initialTimeGauge;
        _gaugeTransform.anchorMin = new Vector2(1 - t, 0f);
    }

    #endregion

    public void Show(bool show = true)
    {
        gameObject.SetActive(show);
    }
}
