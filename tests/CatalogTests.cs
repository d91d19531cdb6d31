using System;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class CatalogTests : IDisposable
{
    private readonly string _dataPath = Path.Combine(Path.GetTempPath(), "catalog-tests-" + Guid.NewGuid().ToString("N"));

    public CatalogTests()
    {
        PlayerLoop.Reset(_dataPath);
        GameAssets.Load();
        SceneManager.sceneLoaded += (scene, mode) => Scenes.Lay(scene.name);
    }

    public void Dispose()
    {
        PlayerLoop.Reset(_dataPath);
        if (Directory.Exists(_dataPath))
            Directory.Delete(_dataPath, true);
    }

    /// From the loading screen to the catalog, its pages shown and its session handled.
    private static void StartCatalog()
    {
        SceneManager.LoadScene(ChangeSceneNames.Loading);
        Assert.True(PlayerLoop.RunUntil(() => SceneManager.GetActiveScene().name == ChangeSceneNames.Catalog, 10f));
        PlayerLoop.Run(1f);
    }

    /// Back to the catalog, as after a game.
    private static void ReloadCatalog()
    {
        SceneManager.LoadScene(ChangeSceneNames.Catalog);
        PlayerLoop.Run(5f);
    }

    private static GameLauncherUIController Launcher(MazePackIDEnum id) =>
        UnityEngine.Object.FindObjectsOfType<GameLauncherUIController>().Single(l => l.MazePackID == id);

    private static CanvasGroup Page(string size) => GameObject.Find(size + "_Catalog").GetComponent<CanvasGroup>();

    private static void Tap(GameObject button) => button.GetComponent<Button>().onClick.Invoke();

    [Fact]
    public void TappedLauncherLoadsTheGameOnItsPack()
    {
        StartCatalog();
        foreach (MazePackSO pack in ScriptableObjectsManager.MazePackLibrary.MazePacks)
            Assert.Equal(pack.Mode + "_Catalog", Launcher(pack.ID).transform.parent.name);
        Assert.Equal(1f, Page("S").alpha);

        GameLauncherUIController launcher = Launcher(MazePackIDEnum.Sq_S_0);
        Assert.True(launcher.IsUnlocked);
        Tap(launcher.LaunchButton.gameObject);
        Assert.True(PlayerLoop.RunUntil(() => SceneManager.GetActiveScene().name == ChangeSceneNames.Game, 1f));

        Assert.Equal(MazePackIDEnum.Sq_S_0, GameManager.Instance.CurrentPack);
        Assert.Equal(MazePackIDEnum.Sq_S_0, SaveState.currentMazePack);
        Assert.Equal(MazePackIDEnum.Sq_S_0, SaveState.gameSession.MazePackID);
        Assert.Equal(ScriptableObjectsManager.GameConfig.GetGaugeSize(1), SaveState.gameSession.NbWinLeftToLevelUp);
    }

    [Fact]
    public void LockedLauncherDoesNotLaunch()
    {
        StartCatalog();
        GameLauncherUIController launcher = Launcher(MazePackIDEnum.Sq_M_0);
        Assert.False(launcher.IsUnlocked);

        Tap(launcher.LaunchButton.gameObject);
        PlayerLoop.Run(1f);

        Assert.Equal(ChangeSceneNames.Catalog, SceneManager.GetActiveScene().name);
        Assert.Null(SaveState.gameSession);
    }

    /// The M page opens once the saved progress has a rank on the S page; until then the tap is refused.
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void SizeButtonSwitchesToAnUnlockedPage(bool rankedOnS)
    {
        StartCatalog();
        if (rankedOnS)
        {
            int index = SaveState.gameLauncherCompletions.FindIndex(c => c.ID == MazePackIDEnum.Sq_S_0);
            SaveState.gameLauncherCompletions[index] = new GameLauncherCompletion(MazePackIDEnum.Sq_S_0, 0, 2, 0);
            SaveState.Save();
            SaveState.LoadFromXML();
            ReloadCatalog();
        }

        Tap(GameObject.Find("LevelM"));
        PlayerLoop.Run(1f);

        Assert.Equal(rankedOnS ? 0f : 1f, Page("S").alpha);
        Assert.Equal(rankedOnS ? 1f : 0f, Page("M").alpha);
        Assert.Equal(0f, Page("L").alpha);
        Assert.Equal(rankedOnS, Launcher(MazePackIDEnum.Sq_M_0).IsUnlocked);
    }

    /// A session's wins fill the launcher's gauge; a full gauge levels it up (a rank, which opens the M page).
    [Theory]
    [InlineData(1, 1, 1)]
    [InlineData(3, 2, 0)]
    [InlineData(8, 3, 1)]
    public void SessionWinsAreAppliedWhenBackInTheCatalog(int wins, int level, int gaugeValue)
    {
        StartCatalog();
        GameSessionData session = new GameSessionData(MazePackIDEnum.Sq_S_0, 0, 1, ScriptableObjectsManager.GameConfig.GetGaugeSize(1));
        for (int i = 0; i < wins; i++)
            session.AddNewUncommittedWin(10 + i);
        SaveState.gameSession = session;

        ReloadCatalog();

        GameLauncherUIController launcher = Launcher(MazePackIDEnum.Sq_S_0);
        Assert.Equal(level, launcher.Level);
        Assert.Equal(gaugeValue, SceneObject.Get<GaugeUIController>(launcher, "_gaugeController").Value);
        Assert.Equal(level, SaveState.gameLauncherCompletions.Single(c => c.ID == MazePackIDEnum.Sq_S_0).Level);
        Assert.Null(SaveState.gameSession);
        StatPanelUIController stats = UnityEngine.Object.FindObjectOfType<StatPanelUIController>();
        Assert.Equal(wins.ToString(), SceneObject.Get<TextMeshProUGUI>(stats, "_nbPointText").text);
        Assert.Equal(level > 1, Launcher(MazePackIDEnum.Sq_M_0).IsUnlocked);
    }

    /// Without unlock-all, the pack at place k of a page opens at rank k on that page (Tutorial, Sq_S_0, Sq_S_1, Sq_S_2 on S);
    /// bought, it opens every pack and every page.
    [Fact]
    public void PacksOpenWithTheRankOnTheirPageOrWithUnlockAll()
    {
        ScriptableObjectsManager.MazePackLibrary.MazePacks.InsertRange(2, new[] { GameAssets.Pack(MazePackIDEnum.Sq_S_1, 3), GameAssets.Pack(MazePackIDEnum.Sq_S_2, 3) });
        StartCatalog();
        Assert.False(Launcher(MazePackIDEnum.Sq_S_1).IsUnlocked);
        GameSessionData session = new GameSessionData(MazePackIDEnum.Sq_S_0, 0, 1, 3);
        for (int i = 0; i < 7; i++)
            session.AddNewUncommittedWin(10 + i);
        SaveState.gameSession = session;

        ReloadCatalog();
        Assert.Equal(2, SaveState.GameCompletion.Ranks[(int)MazeSizeEnum.S]);
        Assert.True(Launcher(MazePackIDEnum.Sq_S_1).IsUnlocked);
        Assert.False(Launcher(MazePackIDEnum.Sq_S_2).IsUnlocked);

        SaveState.UserData.UpdateInAppPurchase_UnlockAll(true);
        ReloadCatalog();
        Assert.All(UnityEngine.Object.FindObjectsOfType<GameLauncherUIController>(), launcher => Assert.True(launcher.IsUnlocked));
        Tap(GameObject.Find("LevelXL"));
        PlayerLoop.Run(1f);
        Assert.Equal(1f, Page("XL").alpha);
    }
}
