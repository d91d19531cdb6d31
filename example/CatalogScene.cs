using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

// Lays out the catalog scene as the saved scene holds it, and the GameManager that the game keeps across scenes.
public static class CatalogScene
{
    private static readonly string[] Sizes = { "S", "M", "L", "XL" };

    public static CatalogSceneUIController Lay()
    {
        if (GameManager.Instance == null)
            LayGameManager();
        GlobalSceneLayout.Lay();

        ScrollRect scrollRect = SceneObject.Lay<ScrollRect>("ScrollView");
        CanvasGroup[] pages = new CanvasGroup[Sizes.Length];
        RectTransform[] levels = new RectTransform[Sizes.Length];
        for (int i = 0; i < Sizes.Length; i++)
        {
            pages[i] = SceneObject.Lay<CanvasGroup>(Sizes[i] + "_Catalog", scrollRect.content);
            levels[i] = LayLevelButton(Sizes[i]);
        }
        CatalogUIController catalog = SceneObject.Lay<CatalogUIController>("CatalogPanel", scrollRect.content,
            ("_pageSGO", pages[0].gameObject), ("_pageMGO", pages[1].gameObject),
            ("_pageLGO", pages[2].gameObject), ("_pageXLGO", pages[3].gameObject));
        LevelPanelUIController levelPanel = SceneObject.Lay<LevelPanelUIController>("LevelPanel", null,
            ("_levelS", levels[0]), ("_levelM", levels[1]), ("_levelL", levels[2]), ("_levelXL", levels[3]));
        foreach (RectTransform level in levels)
            level.SetParent(levelPanel.transform, false);

        CatalogSceneUIController scene = SceneObject.Lay<CatalogSceneUIController>("CatalogSceneUI", null,
            ("_catalogUIController", catalog), ("_levelPanelUIController", levelPanel), ("_scrollRect", scrollRect),
            ("_s_catalog", pages[0]), ("_m_catalog", pages[1]), ("_l_catalog", pages[2]), ("_xl_catalog", pages[3]),
            ("_maxVelocityScrollAnimation", 3000f), ("_scrollRectVelocityAnimationDamping", 5));
        UnityAction[] taps = { scene.ButtonS, scene.ButtonM, scene.ButtonL, scene.ButtonXL };
        for (int i = 0; i < Sizes.Length; i++)
            levels[i].GetComponent<Button>().onClick.AddListener(taps[i]);
        LayButton("SettingsButton", scene.OnSettingsButtonClick);
        LayButton("ShopButton", scene.OnShopButtonClick);
        scrollRect.onValueChanged.AddListener(scene.OnScrollValueChanged);
        return scene;
    }

    /// The GameManager (kept across scenes) with its launcher template, a prefab: an asset outside the scene.
    public static GameManager LayGameManager()
    {
        GameObject prefabs = Resources.Load<GameObject>("Prefabs");
        GameLauncherUIController template = SceneObject.Lay<GameLauncherUIController>("GameLauncherButtonPack", prefabs.transform);
        return SceneObject.Lay<GameManager>("GameManager", null, ("Template_GameLauncherButtonPack", template.gameObject));
    }

    /// A size button of the level panel: its text first, its toggle showing the button's colours.
    private static RectTransform LayLevelButton(string size)
    {
        GameObject level = new GameObject("Level" + size, typeof(RectTransform), typeof(Image), typeof(Button));
        GameObject text = new GameObject("Text", typeof(RectTransform), typeof(TextMeshProUGUI));
        text.transform.SetParent(level.transform, false);
        text.GetComponent<TextMeshProUGUI>().text = size;
        ButtonController button = level.AddComponent<ButtonController>();
        SceneObject.Set(button, "_image", level.GetComponent<Image>());
        SceneObject.Set(level.AddComponent<ToggleButtonController>(), "_toggleButton", button);
        return (RectTransform)level.transform;
    }

    private static void LayButton(string name, UnityAction onClick)
    {
        new GameObject(name, typeof(RectTransform), typeof(Image), typeof(Button)).GetComponent<Button>().onClick.AddListener(onClick);
    }
}
