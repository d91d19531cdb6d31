using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ProgressTests : IDisposable
{
    private readonly string _dataPath = Path.Combine(Path.GetTempPath(), "progress-tests-" + Guid.NewGuid().ToString("N"));

    public ProgressTests()
    {
        PlayerLoop.Reset(_dataPath);
        UnityEngine.Purchasing.UnityPurchasing.Reset();
        GameAssets.Load();
    }

    public void Dispose()
    {
        PlayerLoop.Reset(_dataPath);
        if (Directory.Exists(_dataPath))
            Directory.Delete(_dataPath, true);
        SaveState.LoadFromXML();
    }

    /// The banner that the banner manager holds is on screen.
    private static bool BannerShown => SceneObject.Get<GoogleMobileAds.Api.BannerView>(BannerAdsManager.Instance, "_bannerView")?.IsShown == true;

    /// Loads the loading scene as the host does and steps frames until the catalog scene is active.
    private static bool StartGame(Action<LoadingScreen> eachFrame = null)
    {
        SceneManager.sceneLoaded += (scene, mode) => Scenes.Lay(scene.name);
        SceneManager.LoadScene(ChangeSceneNames.Loading);
        LoadingScreen screen = UnityEngine.Object.FindObjectOfType<LoadingScreen>();
        return PlayerLoop.RunUntil(() =>
        {
            eachFrame?.Invoke(screen);
            return SceneManager.GetActiveScene().name == ChangeSceneNames.Catalog;
        }, 10f);
    }

    [Fact]
    public void LoadingScreenStartsTheGame()
    {
        float maxAlpha = 0f;
        Assert.True(StartGame(screen => maxAlpha = Math.Max(maxAlpha, SceneObject.Get<CanvasGroup>(screen, "_loadingScreenCanvasGroup").alpha)));
        Assert.True(maxAlpha >= 1f);
        GameObject managers = GameObject.Find("Managers");
        AudioSource music = managers.GetComponent<AudioSource>();
        float musicVolumeAtLoad = music.volume;
        PlayerLoop.Run(1.5f);
        Assert.True(music.volume > musicVolumeAtLoad);

        Assert.NotNull(managers.GetComponent<SaveState>());
        Assert.Same(AudioManager.Instance, managers.GetComponent<AudioManager>());
        Assert.Same(BannerAdsManager.Instance, managers.GetComponent<BannerAdsManager>());
        Assert.NotNull(managers.GetComponent<Purchaser>());
        Assert.NotNull(managers.GetComponent<AdController>());
        Assert.True(BannerShown);
        Assert.True(SaveState.IsFirstPlay);

        SaveState.LoadFromXML();
        Assert.False(SaveState.IsFirstPlay);
        Assert.Equal(5, SaveState.UserData.NbHint);
    }

    [Fact]
    public void SecondStartIsNoFirstPlayAndKeepsItsHints()
    {
        Assert.True(StartGame());
        SaveState.UserData.OffsetHint(-2);
        SaveState.currentMazePack = MazePackIDEnum.Sq_M_0;

        PlayerLoop.Reset(_dataPath);
        GameAssets.Load();
        Assert.True(StartGame());

        Assert.False(SaveState.IsFirstPlay);
        Assert.Equal(3, SaveState.UserData.NbHint);
        Assert.Equal(MazePackIDEnum.Sq_M_0, SaveState.currentMazePack);
    }

    [Fact]
    public void SessionWinsAreAppliedToTheSavedCompletionAndSurviveAReload()
    {
        SaveState.LoadFromXML();
        SaveState.gameSession = new GameSessionData(MazePackIDEnum.Sq_S_0, 0, 1, 3);
        SaveState.gameSession.AddNewUncommittedWin(12);
        SaveState.Save();

        SaveState.LoadFromXML();
        GameCompletion completion = SaveState.GameCompletion;
        completion.ApplyChanges(completion.GetChangesFrom(SaveState.gameSession));
        SaveState.gameSession = null;

        SaveState.LoadFromXML();
        Assert.False(SaveState.IsFirstPlay);
        Assert.Null(SaveState.gameSession);
        Assert.Equal(new GameLauncherCompletion(MazePackIDEnum.Sq_S_0, 1, 1, 1),
            SaveState.gameLauncherCompletions.Single(l => l.ID == MazePackIDEnum.Sq_S_0));
        Assert.Equal(12, SaveState.GameCompletion.NbTile);
        Assert.Equal(1, SaveState.GameCompletion.NbPoint);
    }

    [Theory]
    [InlineData("NoAds", 0, false)]
    [InlineData("Hints", 25, true)]
    [InlineData("UnlockAll", 25, false)]
    public void APurchaseIsSetOnce(string purchase, int nbHint, bool bannerShown)
    {
        SaveState.LoadFromXML();
        new GameObject("Managers").AddComponent<BannerAdsManager>().RefreshBannerState();
        UserData userData = SaveState.UserData;
        Func<bool> buy = purchase switch
        {
            "NoAds" => () => userData.UpdateInAppPurchase_NoAds(true),
            "Hints" => () => userData.UpdateInAppPurchase_Hints(true),
            _ => () => userData.UpdateInAppPurchase_UnlockAll(true),
        };

        Assert.True(buy());
        Assert.False(buy());
        Assert.Equal(nbHint, userData.NbHint);
        Assert.Equal(bannerShown, BannerShown);
    }

    [Fact]
    public void UnlockAllResetsTheCompletionsAndThePack()
    {
        SaveState.LoadFromXML();
        new GameObject("Managers").AddComponent<BannerAdsManager>();
        SaveState.gameLauncherCompletions.Add(new GameLauncherCompletion(MazePackIDEnum.Sq_M_0, 1, 3, 2));
        SaveState.currentMazePack = MazePackIDEnum.Sq_M_0;
        SaveState.currentMazePackIndex = 1;
        SaveState.currentMazePackLevel = 3;

        Assert.True(SaveState.UserData.UpdateInAppPurchase_UnlockAll(true));

        SaveState.LoadFromXML();
        Assert.Equal(SaveState.DefaultValueForNextCompletion, SaveState.gameLauncherCompletions);
        Assert.Equal((3, 0), (NearUI.Instance._nec.Total, NearUI.Instance._nec.Value));
        Assert.Equal((MazePackIDEnum.Tutorial, 0, 1), (SaveState.currentMazePack, SaveState.currentMazePackIndex, SaveState.currentMazePackLevel));
        Assert.True(SaveState.UserData.HasPurchasedInApp_UnlockAll);
        Assert.Equal(25, SaveState.UserData.NbHint);
    }

    /// Gauge sizes per level 3, 4, 5, 6; star level 5. The wins left over carry on to the next levels.
    [Theory]
    [InlineData(1, 0, 2, 1, 2, 0, 0)]
    [InlineData(1, 1, 2, 2, 0, 1, 0)]
    [InlineData(4, 5, 2, 5, 1, 4, 1)]
    [InlineData(3, 4, 8, 5, 1, 4, 1)]
    public void ALauncherLevelsUpAtAFullGaugeAndIsStarredAtStarLevel(int level, int gauge, int wins, int newLevel, int newGauge, int rank, int nbStar)
    {
        GameCompletion completion = new GameCompletion(new List<GameLauncherCompletion> { new GameLauncherCompletion(MazePackIDEnum.Sq_S_0, 0, level, gauge) }, 0);
        GameSessionData session = new GameSessionData(MazePackIDEnum.Sq_S_0, 0, level, 0);
        for (int i = 1; i <= wins; i++)
            session.AddNewUncommittedWin(i);

        completion.ApplyChanges(completion.GetChangesFrom(session));

        GameLauncherCompletion launcher = completion.UnlockedLaunchers.Single();
        Assert.Equal((newLevel, newGauge), (launcher.Level, launcher.GaugeValue));
        Assert.Equal(wins % 2, launcher.MazePackIndex);
        Assert.Equal(nbStar == 1, launcher.IsStarred);
        Assert.Equal((rank, nbStar), (completion.Rank, completion.NbStar));
        Assert.Equal(wins * (wins + 1) / 2, completion.NbTile);
    }

    [Fact]
    public void ARepeatOfTheLastTileCountIsNoNewWin()
    {
        GameSessionData session = new GameSessionData(MazePackIDEnum.Sq_S_0, 0, 1, 3);

        session.AddNewUncommittedWin(10);
        session.AddNewUncommittedWin(10);
        session.AddNewUncommittedWin(14);

        Assert.Equal(2, session.NbUncommitedWin);
        Assert.Equal(1, session.NbWinLeftToLevelUp);
        Assert.Equal(24, session.NbTotalUncommittedTile);
    }
}
