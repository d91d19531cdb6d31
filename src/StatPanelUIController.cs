/*
 * Shows the point and star counts and copies the star count onto the main-page stars component.
 * _nbPoint and _nbStar cache the last shown values. The Animate methods compare them with the
 * saved totals in SaveState.GameCompletion, then update the cache.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;

public class StatPanelUIController : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI _nbStarText;
    [SerializeField] private TextMeshProUGUI _nbPointText;
    [SerializeField] private RectTransform _pointStats;
    [SerializeField] private RectTransform _starStats;
    [SerializeField] private UnityEngine.UI.Image _pointImg;
    [SerializeField] private UnityEngine.UI.Image _starImg;

    /// <summary>
    /// These cached values drive the point-panel visibility and the size of the point increment.
    /// </summary>
    private int _nbStar;
    private int _nbPoint;

    public void Setup(int nbPoint, int nbStar)
    {
        _nbPoint = nbPoint;
        _nbStar = nbStar;

        UpdatePanel(_nbPoint, _nbStar);
    }

    public void UpdatePanel(int nbPoint, int nbStar)
    {
        var stars = GlobalSceneUIController.instance.GetMainPageStarsUIComponent();
        // Kills any tween still running on the shared star text before setting it, so that tween
        // cannot keep changing it.
        DOTween.Kill(stars.NbStarText);

        stars.NbStarText.text = nbStar.ToString();

        _nbPointText.text = nbPoint.ToString();
        _nbStarText.text = nbStar.ToString();

        stars.FadeStarPos();

        // Uses the cached _nbPoint, not the nbPoint argument, so calling UpdatePanel directly does
        // not change visibility.
        UpdateStatsPanelState();
    }

    private void FadeInFadeOut(UnityEngine.UI.Image img)
    {
        // Resets the icon to opaque white, then fades its alpha to 0 over 0.5 s.
        img.color = Color.white;
        img.DOFade(0f, 0.5f);
    }

    private void UpdateStatsPanelState()
    {
        // The point panel is visible only while the cached points are below Const.MaxPointValue.
        if (_nbPoint < Const.MaxPointValue)
        {
            _pointStats.gameObject.SetActive(true);
        }
        else
        {
            _pointStats.gameObject.SetActive(false);
        }
    }

    public void AnimateStarUp()
    {
        var stats = GlobalSceneUIController.instance.GetMainPageStarsUIComponent();
        DOTween.Kill(stats.NbStarText);
        stats.OnUpdatedNbStar();

        _nbStarText.text = SaveState.GameCompletion.NbStar.ToString();
        _nbStar = SaveState.GameCompletion.NbStar;

        FadeInFadeOut(_starImg);
    }

    public void AnimateIncrementNbPoint()
    {
        DOTween.Kill(_nbPointText);

        _nbPointText.text = SaveState.GameCompletion.NbPoint.ToString();
        // Plays one sound per point gained, each 0.1 s later than the previous one. For example, a
        // cache of 3 and a saved value of 6 gives plays at 0, 0.1 and 0.2 s. This runs before the
        // cache update, and plays nothing if the points did not rise.
        for (int i = 0; i < SaveState.GameCompletion.NbPoint - _nbPoint; i++)
        {
            SeManager.Play(SeID.CottonKanpFes3, 0.5f, 0.1f * i);
        }
        _nbPoint = SaveState.GameCompletion.NbPoint;

        FadeInFadeOut(_pointImg);
    }
}
