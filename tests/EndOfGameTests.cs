using System;
using System.IO;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class EndOfGameTests : IDisposable
{
    private readonly string _dataPath = Path.Combine(Path.GetTempPath(), "endofgame-tests-" + Guid.NewGuid().ToString("N"));
    private readonly EndOfGameCanvasUIController _screen;
    private readonly StatisticsController _statistics;

    public EndOfGameTests()
    {
        PlayerLoop.Reset(_dataPath);
        GameAssets.Load();
        SaveState.LoadFromXML();
        CatalogScene.LayGameManager();
        _screen = EndOfGameLayout.Lay(null);
        _statistics = UnityEngine.Object.FindObjectOfType<StatisticsController>();
    }

    public void Dispose()
    {
        PlayerLoop.Reset(_dataPath);
        if (Directory.Exists(_dataPath))
            Directory.Delete(_dataPath, true);
    }

    private T Field<T>(string name) => SceneObject.Get<T>(_screen, name);

    [Fact]
    public void WonGameShowsItsTilesTextAndButtons()
    {
        _statistics.RecordGameResult(true, 12);
        _screen.ShowEndOfGameWin();
        PlayerLoop.Run(2f);
        Assert.Equal(0f, Field<CanvasGroup>("_buttonsPanelCanvasGroup").alpha);
        PlayerLoop.Run(6f);

        Assert.Equal("12", Field<TextMeshProUGUI>("_tileText").text);
        Assert.Contains("statistics_tutorial", Field<TextMeshProUGUI>("_resultText").text);
        CanvasGroup buttons = Field<CanvasGroup>("_buttonsPanelCanvasGroup");
        Assert.Equal(1f, buttons.alpha);
        Assert.True(buttons.interactable);
        Assert.True(Field<Button>("_nextButton").gameObject.activeSelf);
        Assert.False(Field<Button>("_restartButton").gameObject.activeSelf);

        Field<Button>("_nextButton").onClick.Invoke();
        Assert.True(PlayerLoop.RunUntil(() => SceneManager.GetActiveScene().name == ChangeSceneNames.Game, 2f));
        Assert.Equal(1, SaveState.currentMazePackIndex);
    }

    /// Games of one mode (W: won, L: lost, with their tiles), the screen shown after the last.
    [Theory]
    [InlineData("W5 W9", "statistics_record", false)]
    [InlineData("W9 W5", "statistics_no_update", false)]
    [InlineData("W5 L0", "statistics_loose", false)]
    [InlineData("L0 L0 L0", "statistics_no_update", true)]
    public void ResultTextAndButtonFollowTheGames(string games, string text, bool restart)
    {
        bool won = false;
        foreach (string game in games.Split(' '))
            _statistics.RecordGameResult(won = game[0] == 'W', int.Parse(game.Substring(1)));
        if (won)
            _screen.ShowEndOfGameWin();
        else
            _screen.ShowEndOfGameLost();
        PlayerLoop.Run(8f);

        Assert.Contains(text, Field<TextMeshProUGUI>("_resultText").text);
        Assert.Equal(restart, Field<Button>("_restartButton").gameObject.activeSelf);
        Assert.Equal(!restart, Field<Button>("_nextButton").gameObject.activeSelf);
    }
}
