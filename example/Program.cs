using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The host: plays Unity's part for the game. It lays each scene as Unity would load it, steps frames,
// taps buttons and swipes the hero, and prints what happens. `--fresh` starts from an empty data folder.
public static class Program
{
    private static readonly Vector2 ScreenCenter = new Vector2(540f, 960f);

    public static void Main(string[] args)
    {
        string dataPath = Path.Combine(AppContext.BaseDirectory, "data");
        if (Array.IndexOf(args, "--fresh") >= 0 && Directory.Exists(dataPath))
            Directory.Delete(dataPath, true);

        PlayerLoop.Reset(dataPath);
        GameAssets.Load();
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            Console.WriteLine("[host] scene loaded: " + scene.name);
            Scenes.Lay(scene.name);
        };

        SceneManager.LoadScene(ChangeSceneNames.Loading);
        WaitForScene(ChangeSceneNames.Catalog);
        PlayerLoop.Run(1f);
        Console.WriteLine("[host] managers: " + string.Join(", ", GameObject.Find("Managers").GetComponents<Component>().Select(c => c.GetType().Name)));
        Console.WriteLine("[host] user data: " + SaveState.UserData + (SaveState.IsFirstPlay ? " (first play)" : ""));
        PrintCatalog();

        for (int attempt = 1; attempt <= 5; attempt++)
        {
            GameLauncherUIController launcher = UnityEngine.Object.FindObjectsOfType<GameLauncherUIController>().First(l => l.IsUnlocked);
            Console.WriteLine("[host] tap launcher " + launcher.MazePackID);
            launcher.LaunchButton.onClick.Invoke();
            WaitForScene(ChangeSceneNames.Game);
            if (PlayToTheEnd(UnityEngine.Object.FindObjectOfType<GameController>()))
                break;
            Console.WriteLine("[host] the hero is stuck: back to the catalog to launch again");
            UnityEngine.Object.FindObjectOfType<GameUIController>().OnMenuButtonClick();
            WaitForScene(ChangeSceneNames.Catalog);
            PlayerLoop.Run(3f);
        }

        EndOfGameCanvasUIController endOfGame = UnityEngine.Object.FindObjectOfType<EndOfGameCanvasUIController>();
        PlayerLoop.Run(8f);
        Console.WriteLine("[end] result: " + SceneObject.Get<TextMeshProUGUI>(endOfGame, "_resultText").text
            + " | tiles: " + SceneObject.Get<TextMeshProUGUI>(endOfGame, "_tileText").text
            + " | next button: " + SceneObject.Get<Button>(endOfGame, "_nextButton").gameObject.activeSelf
            + " | restart button: " + SceneObject.Get<Button>(endOfGame, "_restartButton").gameObject.activeSelf);

        Console.WriteLine("[host] tap menu");
        UnityEngine.Object.FindObjectOfType<GameUIController>().OnMenuButtonClick();
        WaitForScene(ChangeSceneNames.Catalog);
        PlayerLoop.Run(6f);
        PrintCatalog();
        Console.WriteLine("[host] points " + SaveState.GameCompletion.NbPoint + ", stars " + SaveState.GameCompletion.NbStar);
    }

    private static void WaitForScene(string sceneName)
    {
        if (!PlayerLoop.RunUntil(() => SceneManager.GetActiveScene().name == sceneName, 30f))
            throw new InvalidOperationException("the scene " + sceneName + " was not reached");
    }

    private static void PrintCatalog()
    {
        foreach (GameLauncherUIController launcher in UnityEngine.Object.FindObjectsOfType<GameLauncherUIController>())
            Console.WriteLine("[catalog] page " + launcher.transform.parent.name + ": " + launcher.MazePackID
                + " level " + launcher.Level
                + (launcher.IsUnlocked ? " gauge " + SceneObject.Get<GaugeUIController>(launcher, "_gaugeController").Value : " (locked)"));
    }

    /// Swipes as a player does along the way that the hint shows (through the collectibles to the end):
    /// where the hero stands still, or where the way turns, while the hero heads to the turn.
    private static bool PlayToTheEnd(GameController game)
    {
        CharacterHeroController hero = game.HeroController;
        PlayerLoop.RunUntil(() => hero.CurrentLatticePoint != null, 10f);
        PlayerLoop.Run(0.5f);
        Console.WriteLine("[game] hero on the start " + hero.CurrentLatticePoint.Vector2Int + ", par " + game.MazeController.MazeToSolve.par + " swipes");
        hero.OnDestinationReachedEvent += (sender, e) =>
            Console.WriteLine("[game] hero stops at " + e.reachedPoint.Vector2Int + " (" + e.reachedPoint.tile.name + ")");
        while (game.CheckIsReadyToAcceptInput())
        {
            PlayerLoop.RunUntil(() => !hero.IsMoving(), 30f);
            LatticePoint before = hero.CurrentLatticePoint;
            game.MazeController.PrepareNextMazeGeneration();
            List<LatticePoint> way = new List<LatticePoint> { before };
            way.AddRange(game.MazeController.HintPath);
            Vector2 lastDirection = Vector2.zero;
            for (int k = 0; k < way.Count - 1; k++)
            {
                Vector2 direction = (way[k + 1].Position - way[k].Position).normalized;
                bool stops = k == 0 || way[k].tile.name != TileEmitter.TILE_NAME_PATH;
                if (stops)
                    PlayerLoop.RunUntil(() => !hero.IsMoving(), 30f);
                if (stops || direction != lastDirection)
                {
                    Console.WriteLine("[host] swipe " + Name(direction));
                    PlayerLoop.Swipe(ScreenCenter, ScreenCenter + new Vector2(direction.x, -direction.y) * 400f);
                }
                lastDirection = direction;
                LatticePoint next = way[k + 1];
                if (!PlayerLoop.RunUntil(() => hero.CurrentLatticePoint == next, 10f))
                    break;
            }
            PlayerLoop.RunUntil(() => !hero.IsMoving(), 30f);
            if (hero.CurrentLatticePoint == before && game.CheckIsReadyToAcceptInput())
                return false;
        }
        PlayerLoop.Run(3f);
        return hero.CurrentLatticePoint == game.MazeController.MazeToSolve.GetEndPoint();
    }

    private static string Name(Vector2 mazeDirection) =>
        mazeDirection.x > 0.5f ? "right" : mazeDirection.x < -0.5f ? "left" : mazeDirection.y > 0.5f ? "down" : "up";
}
