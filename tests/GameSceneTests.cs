using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GameSceneTests : IDisposable
{
    private static readonly Vector2 Center = new Vector2(540f, 960f);
    private static readonly Vector2[] Directions = { Vector2.right, Vector2.down, Vector2.left, Vector2.up };
    private readonly string _dataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
    private GameController _game;

    public void Dispose()
    {
        PlayerLoop.Reset(_dataPath);
        if (Directory.Exists(_dataPath))
            Directory.Delete(_dataPath, true);
    }

    private CharacterHeroController Hero => _game.HeroController;
    private MazeController Maze => _game.MazeController;
    private GameUIController UI => SceneObject.Get<GameUIController>(_game, "_gameUI");
    private T UIField<T>(string name) => SceneObject.Get<T>(UI, name);
    private bool SuccessOrGameOverShown => UnityEngine.Object.FindObjectOfType<EndOfGameCanvasUIController>().GetComponent<CanvasGroup>().interactable;

    /// Lays the game scene and steps until the game has started on a maze that suits the test
    /// (a fresh world draws the same maze each time).
    private void StartGame(bool tutorialDone = true, int timer = 0, Func<bool> suits = null)
    {
        PlayerLoop.Reset(_dataPath);
        Helps.Tracked.Clear();
        GameAssets.Load();
        SaveState.LoadFromXML();
        if (tutorialDone)
            App.Instance.DataManager.SetBoolProgression(Keys.TUTORIAL_COMPLETE, true);
        CatalogScene.LayGameManager().NbSecondToCompleteCurrentPack = timer;
        _game = GameScene.Lay();
        Assert.True(PlayerLoop.RunUntil(() => Hero.CurrentLatticePoint != null, 5f));
        PlayerLoop.Run(0.1f);
        Assert.Equal(4, UnityEngine.Object.FindObjectsOfType<CollectibleController>().Length);
        Assert.Equal(2, UnityEngine.Object.FindObjectsOfType<TunnelController>().Length);
        Assert.False(IsTunnel(Next(Start, OpenFromStart)));
        Assert.True(suits == null || suits());
    }

    private static Vector2 Dir(LatticePoint from, LatticePoint to) => (to.Position - from.Position).normalized;

    private static float Angle(Vector2 mazeDirection) => Mathf.Atan2(mazeDirection.y, mazeDirection.x) * Mathf.Rad2Deg;

    private LatticePoint Next(LatticePoint from, Vector2 direction) => Maze.MazeToSolve.GetLatticePointByGivenAngle(from, Angle(direction));

    /// A swipe on screen (y up) in a maze direction (y down).
    private static void Swipe(Vector2 mazeDirection, float length = 400f) =>
        PlayerLoop.Swipe(Center, Center + new Vector2(mazeDirection.x, -mazeDirection.y) * length);

    private LatticePoint Start => Maze.MazeToSolve.GetStartPoint();

    private Vector2 OpenFromStart => Directions.First(d => Next(Start, d) != null);

    private void RunUntilStopped() => Assert.True(PlayerLoop.RunUntil(() => !Hero.IsMoving(), 30f));

    /// The way through the collectibles to the end, swiped as a player does: a swipe where the hero stands still
    /// or where the way turns, taken while the hero heads to the turn.
    private void SwipeAlong(List<LatticePoint> way)
    {
        Vector2 lastDirection = Vector2.zero;
        for (int k = 0; k < way.Count - 1; k++)
        {
            Vector2 direction = Dir(way[k], way[k + 1]);
            bool stops = k == 0 || way[k].tile.name != TileEmitter.TILE_NAME_PATH;
            if (stops)
                RunUntilStopped();
            if (stops || direction != lastDirection)
                Swipe(direction);
            lastDirection = direction;
            int next = k + 1;
            Assert.True(PlayerLoop.RunUntil(() => Hero.CurrentLatticePoint == way[next], 10f));
        }
        RunUntilStopped();
    }

    private List<LatticePoint> WayToTheEnd()
    {
        Maze.PrepareNextMazeGeneration();
        return new[] { Start }.Concat(Maze.HintPath).ToList();
    }

    private static bool IsTunnel(LatticePoint p) => p.tile.name == TileEmitter.TILE_NAME_TUNNEL_ENTRANCE || p.tile.name == TileEmitter.TILE_NAME_TUNNEL_EXIT;

    [Fact]
    public void SwipesAlongTheWayTakeTheCollectiblesAndReachTheEnd()
    {
        StartGame(suits: () => !WayToTheEnd().Any(IsTunnel));
        Assert.Equal(Start, Hero.CurrentLatticePoint);
        Assert.Equal(Maze.MazeToSolve.par, UIField<MoveCounterUIController>("_swipeCounterPanelUIController").NbMovesLeft);
        Assert.Equal(4, Maze.MazeToSolve.latticePointMatrixFlat.Count(p => p.tile.name == TileEmitter.TILE_NAME_COLLECTIBLE));

        SwipeAlong(WayToTheEnd());
        PlayerLoop.Run(2f);

        Assert.Equal(Maze.GetEndPoint(), Hero.CurrentLatticePoint);
        Assert.Same(Hero.CurrentLatticePoint, Assert.Single(Maze.MazeToSolve.latticePointMatrixFlat, p => p.OccupancyStatus == OccupancyStatusEnum.WITH_CHARACTER));
        Assert.DoesNotContain(Maze.MazeToSolve.latticePointMatrixFlat, p => p.tile.name == TileEmitter.TILE_NAME_COLLECTIBLE);
        Assert.True(SuccessOrGameOverShown);
        Assert.False(_game.CheckIsReadyToAcceptInput());
    }

    [Theory]
    [InlineData(true, 400f)]
    [InlineData(false, 30f)]
    public void NoMoveForASwipeIntoAWallOrATouchTooShort(bool intoTheWall, float length)
    {
        StartGame();
        Swipe(intoTheWall ? Directions.First(d => Next(Start, d) == null) : OpenFromStart, length);
        PlayerLoop.Run(1f);

        Assert.False(Hero.IsMoving());
        Assert.Equal(Start, Hero.CurrentLatticePoint);
    }

    [Fact]
    public void ASwipeWhileMovingIsTakenOnce()
    {
        LatticePoint SlideEnd(Vector2 d)
        {
            LatticePoint p = Start;
            do p = Next(p, d);
            while (Next(p, d) != null && (p.tile.name == TileEmitter.TILE_NAME_PATH || p.tile.name == TileEmitter.TILE_NAME_TUNNEL_EXIT));
            return p;
        }
        StartGame(suits: () => Next(Start, OpenFromStart).tile.name == TileEmitter.TILE_NAME_PATH && !IsTunnel(SlideEnd(OpenFromStart)));
        Vector2 open = OpenFromStart;
        Swipe(open);
        Assert.True(Hero.IsMoving());
        LatticePoint heading = Hero.CurrentLatticePoint;
        Swipe(Directions.First(d => Next(heading, d) == null));
        Swipe(-open);
        RunUntilStopped();

        Assert.Equal(SlideEnd(open), Hero.CurrentLatticePoint);
    }

    [Fact]
    public void TheEndPointWithACollectibleLeftDoesNotWin()
    {
        StartGame();
        Hero.Teleport(Maze.GetEndPoint());
        PlayerLoop.Run(3f);

        Assert.False(SuccessOrGameOverShown);
        Assert.True(_game.CheckIsReadyToAcceptInput());
    }

    [Fact]
    public void ATunnelEntranceCarriesTheHeroToItsExit()
    {
        (TunnelController tunnel, LatticePoint from, Vector2 toEntrance) Pick() => UnityEngine.Object.FindObjectsOfType<TunnelController>()
            .SelectMany(t => Directions.Select(d => (t, Next(t.GetEntrancePoint(), -d), d)))
            .FirstOrDefault(x => x.Item2 != null && x.Item2.tile.name == TileEmitter.TILE_NAME_PATH);
        StartGame(suits: () => Pick().tunnel != null);
        var (tunnel, from, toEntrance) = Pick();
        Hero.Teleport(from);
        Hero.MoveHero(Angle(toEntrance));
        RunUntilStopped();

        Assert.Equal(SceneObject.Get<LatticePoint>(tunnel, "_exitPoint"), Hero.CurrentLatticePoint);
        Assert.Equal(TileEmitter.TILE_NAME_TUNNEL_EXIT, Hero.CurrentLatticePoint.tile.name);
    }

    [Fact]
    public void TheTimerAtZeroEndsTheGame()
    {
        StartGame(timer: 2);
        Assert.False(SuccessOrGameOverShown);
        PlayerLoop.Run(4f);

        Assert.Equal(0f, SceneObject.Get<float>(UIField<TimerPanelUIController>("_timerPanelUIController"), "_timeLeft"));
        Assert.True(SuccessOrGameOverShown);
        Assert.False(_game.CheckIsReadyToAcceptInput());
    }

    /// A game over while the start zoom plays: its zoom out comes once the camera is in.
    [Fact]
    public void TheGameOverZoomFollowsTheStartZoom()
    {
        StartGame(timer: 1);
        Transform camera = SceneObject.Get<GameViewController>(_game, "_gameView").MainCamera.transform;
        float closest = float.MinValue;
        for (int frame = 0; frame < 240; frame++)
        {
            PlayerLoop.Step();
            closest = Math.Max(closest, camera.localPosition.z);
        }

        Assert.InRange(closest, -80.01f, -80f);
        Assert.Equal(-120f, camera.localPosition.z);
    }

    /// A saved hint is spent at the tap and shows the way; with none left, the popup's video shows it.
    [Theory]
    [InlineData(2)]
    [InlineData(0)]
    public void AHintOrAWatchedVideoShowsTheWay(int nbHint)
    {
        StartGame();
        SaveState.UserData.OffsetHint(nbHint - SaveState.UserData.NbHint);
        GameObject hintButton = UIField<GameObject>("_hintButton");
        Assert.False(hintButton.activeSelf);
        PlayerLoop.Run(6f);
        Assert.True(hintButton.activeSelf);

        hintButton.GetComponent<Button>().onClick.Invoke();
        Assert.Equal(nbHint == 0, UIField<HintPopupUIController>("_hintPopupUIController").IsOpen);
        if (nbHint == 0)
            UI.OnAdsVideoButtonClick();
        PlayerLoop.Run(0.5f);

        Assert.Equal(Math.Max(0, nbHint - 1).ToString(), UIField<TMPro.TextMeshProUGUI>("_nbHintText").text);
        SaveState.LoadFromXML();
        Assert.Equal(Math.Max(0, nbHint - 1), SaveState.UserData.NbHint);
        Assert.False(UIField<HintPopupUIController>("_hintPopupUIController").IsOpen);
        Assert.NotEmpty(Maze.HintPath);
        Assert.Equal(Maze.GetEndPoint(), Maze.HintPath.Last());
        Assert.All(Maze.HintPath.Where(p => p != Maze.GetEndPoint()), p => Assert.Equal("HintMaterial", p.tile.MaterialName));
        Assert.All(Maze.HintPath, p => Assert.Equal(LatticePointStateEnum.Next, p.CurrentState));
        Assert.Equal(nbHint == 0, Helps.Tracked.Exists(t => t.cta == Helps.GameCta.solution_seen));
        PlayerLoop.Run(6f);
        Assert.True(hintButton.activeSelf);
    }

    [Fact]
    public void TouchesAreIgnoredWhileThePauseIsOpen()
    {
        StartGame();
        UI.OnPauseButtonClick();
        Swipe(OpenFromStart);
        PlayerLoop.Run(0.5f);
        Assert.Equal(Start, Hero.CurrentLatticePoint);

        UI.OnResumeButtonClick();
        PlayerLoop.Run(0.5f);
        Swipe(OpenFromStart);
        Assert.True(Hero.IsMoving());
    }

    [Fact]
    public void RestartPutsTheHeroBackAndResetsCollectiblesAndTimer()
    {
        StartGame(timer: 100);
        LatticePoint collectible = UnityEngine.Object.FindObjectOfType<CollectibleController>().LatticePoint;
        Hero.Teleport(collectible);
        PlayerLoop.Run(2f);
        Assert.Equal(TileEmitter.TILE_NAME_PATH, collectible.tile.name);
        UI.OnPauseButtonClick();

        UI.OnRestartButtonClick();
        PlayerLoop.Run(0.5f);

        Assert.Equal(Start, Hero.CurrentLatticePoint);
        Assert.Equal(TileEmitter.TILE_NAME_COLLECTIBLE, collectible.tile.name);
        Assert.InRange(SceneObject.Get<float>(UIField<TimerPanelUIController>("_timerPanelUIController"), "_timeLeft"), 99f, 100f);
        Assert.False(UIField<PausePopupUIController>("_pausePopupUIController").IsOpen);
    }

    [Fact]
    public void TheMenuButtonLoadsTheCatalog()
    {
        StartGame();
        UI.OnMenuButtonClick();
        PlayerLoop.Step();

        Assert.Equal(ChangeSceneNames.Catalog, SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void TheCheatWinsAtOnce()
    {
        StartGame();
        UI.OnCheatWinButtonClick();
        PlayerLoop.Run(2f);

        Assert.Equal(Maze.GetEndPoint(), Hero.CurrentLatticePoint);
        Assert.True(SuccessOrGameOverShown);
    }

    [Fact]
    public void TheSwipeTutorialRunsOnlyOnTheFirstGame()
    {
        StartGame(tutorialDone: false);
        Assert.Equal(0f, Time.timeScale);
        Assert.False(SceneObject.Get<Button>(UIField<PausePopupUIController>("_pausePopupUIController"), "_resumeButton").interactable);
        Assert.True(App.Instance.DataManager.GetBoolProgression(Keys.TUTORIAL_COMPLETE, false));
        Swipe(OpenFromStart);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Hero.IsMoving());
        Assert.True(SceneObject.Get<Button>(UIField<PausePopupUIController>("_pausePopupUIController"), "_resumeButton").interactable);

        StartGame(tutorialDone: false);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(SceneObject.Get<Button>(UIField<PausePopupUIController>("_pausePopupUIController"), "_resumeButton").interactable);
    }
}
