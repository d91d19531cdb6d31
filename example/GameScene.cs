using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

// Lays out the game scene as the saved scene holds it: the objects GameController finds by name, the game UI with its
// popups and counters, the end-of-game screen, and the managers the scene expects when it is reached directly.
public static class GameScene
{
    public static GameController Lay()
    {
        if (GameManager.Instance == null)
            CatalogScene.LayGameManager();
        if (AdController.Instance == null)
            SceneObject.Lay<AdController>("Managers");

        // Everything is laid under an inactive root, then woken together, as a scene's objects are.
        GameObject root = new GameObject("GameScene");
        root.SetActive(false);
        GameController game = SceneObject.Lay<GameController>("GameController", root.transform);
        SceneObject.Lay<GameViewController>("GameView", root.transform);
        SceneObject.Lay<MazeController>("MazeController", root.transform);

        CharacterHeroController hero = SceneObject.Lay<CharacterHeroController>("CharacterHero", root.transform,
            ("_defaultSpeed", CharacterBaseController.DEFAULT_SPEED * LatticePoint.IntertileDistance));
        hero.gameObject.AddComponent<MoveLinearBezierBehaviour>();
        foreach (string name in new[] { "Collectible", "Collectible2", "Collectible3", "Collectible4" })
            SceneObject.Lay<CollectibleController>(name, root.transform);
        foreach (string name in new[] { "Tunnel1", "Tunnel2" })
        {
            TunnelController tunnel = SceneObject.Lay<TunnelController>(name, root.transform);
            foreach (string renderer in new[] { "_meshRenderer01", "_meshRenderer02", "_meshRenderer03" })
                SceneObject.Get<MeshRenderer>(tunnel, renderer).gameObject.AddComponent<MeshFilter>();
        }
        GameObject systems = new GameObject(GameProperties.GAME_SYSTEMS);
        systems.transform.SetParent(root.transform, false);
        GameObject controllers = new GameObject(GameProperties.CONTROLLERS);
        controllers.transform.SetParent(systems.transform, false);
        SceneObject.Lay<DarkModeController>("DarkModeController", controllers.transform);

        GameObject canvas = new GameObject("Canvas", typeof(RectTransform));
        canvas.transform.SetParent(root.transform, false);
        GameUIController ui = SceneObject.Lay<GameUIController>("GameUI", canvas.transform);
        LayUI(ui);
        EndOfGameLayout.Lay(canvas.transform);

        root.SetActive(true);
        return game;
    }

    private static void LayUI(GameUIController ui)
    {
        SceneObject.Get<GameObject>(ui, "_swipeTutorialPanel").AddComponent<Animator>();
        PausePopupUIController pause = SceneObject.Get<PausePopupUIController>(ui, "_pausePopupUIController");
        HintPopupUIController hint = SceneObject.Get<HintPopupUIController>(ui, "_hintPopupUIController");
        SceneObject.Get<Button>(pause, "_resumeButton").onClick.AddListener(ui.OnResumeButtonClick);
        SceneObject.Get<GameObject>(ui, "_hintButton").AddComponent<Button>().onClick.AddListener(ui.OnHintButtonClick);
        LayButton("PauseButton", ui.transform, ui.OnPauseButtonClick);
        LayButton("CheatWinButton", ui.transform, ui.OnCheatWinButtonClick);
        LayButton("RestartButton", pause.transform, ui.OnRestartButtonClick);
        LayButton("SettingsButton", pause.transform, ui.OnSettingsButtonClick);
        LayButton("MenuButton", pause.transform, ui.OnMenuButtonClick);
        LayButton("AdsVideoButton", hint.transform, ui.OnAdsVideoButtonClick);
        LayButton("CloseHintButton", hint.transform, ui.OnCloseHintPopupButtonClick);
        pause.gameObject.SetActive(false);
        hint.gameObject.SetActive(false);
    }

    private static void LayButton(string name, Transform parent, UnityAction onClick)
    {
        GameObject button = new GameObject(name, typeof(RectTransform), typeof(Image), typeof(Button));
        button.transform.SetParent(parent, false);
        button.GetComponent<Button>().onClick.AddListener(onClick);
    }
}
