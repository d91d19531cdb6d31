using TMPro;
using UnityEngine;
using UnityEngine.UI;

// Lays out the game scene's end-of-game screen as the saved scene holds it, with the statistics it reads.
public static class EndOfGameLayout
{
    public static EndOfGameCanvasUIController Lay(Transform parent)
    {
        SceneObject.Lay<StatisticsController>("StatisticsController", parent);
        SQCGoodController good = SceneObject.Lay<SQCGoodController>("SQCGood", parent);
        SceneObject.Lay<GameModePictoUIController>("GameModePictoUIController_Diplodocus_Central", good.transform);

        LevelUpUIController levelUp = SceneObject.Lay<LevelUpUIController>("LevelUp", parent);
        GameObject star = Resources.Load<GameObject>("Prefabs/LevelUpStar");
        star.AddComponent<RectTransform>();
        star.AddComponent<Image>();
        LevelUpEffectUIController effect = SceneObject.Lay<LevelUpEffectUIController>("LevelUpEffect", levelUp.transform,
            ("_starPrefab", star), ("_startColor", Color.white), ("_nbStars", 6), ("_spread", new Vector2(200f, 0f)),
            ("_startPos", new Vector2(0f, 100f)), ("_y", 150f), ("_duration", 1f), ("_fadeInDuration", 0.2f),
            ("_fadeOutDuration", 0.3f), ("_fadeOutDelay", 0.6f), ("_ease", DG.Tweening.Ease.OutQuad), ("_maxAlpha", 1f),
            ("_rotationSpeed", 180f), ("_waitBetweenPops", 0.1f));
        effect.transform.localScale = Vector3.zero;

        GameObject resultText = new GameObject("_resultText", typeof(RectTransform), typeof(TextMeshProUGUI), typeof(TextAlternativeController));
        EndOfGameCanvasUIController screen = SceneObject.Lay<EndOfGameCanvasUIController>("EndOfGameCanvas", parent,
            ("_resultText", resultText.GetComponent<TextMeshProUGUI>()), ("_levelUpEffect", effect.gameObject));
        resultText.transform.SetParent(screen.transform, false);
        CanvasGroup canvasGroup = screen.gameObject.AddComponent<CanvasGroup>();
        canvasGroup.interactable = canvasGroup.blocksRaycasts = false;
        return screen;
    }
}
