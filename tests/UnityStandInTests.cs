using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// The Unity stand-in's rules that the game's jobs rest on: scaled waits, prefab copies, scene loads.
public class UnityStandInTests : IDisposable
{
    private readonly string _dataPath = Path.Combine(Path.GetTempPath(), "unity-tests-" + Guid.NewGuid().ToString("N"));

    public UnityStandInTests()
    {
        PlayerLoop.Reset(_dataPath);
        GameAssets.Load();
    }

    public void Dispose()
    {
        PlayerLoop.Reset(_dataPath);
        if (Directory.Exists(_dataPath))
            Directory.Delete(_dataPath, true);
    }

    [Theory]
    [InlineData(false, true)]
    [InlineData(true, false)]
    public void DelayedSoundWaitsInScaledTimeAndStopsWithItsObject(bool deactivated, bool played)
    {
        AudioManager audio = new GameObject("Managers").AddComponent<AudioManager>();
        AudioSource sound = audio.GetComponents<AudioSource>()[1];
        Time.timeScale = 0.5f;

        audio.PlaySound("tap", 1f, 1f);
        PlayerLoop.Run(1.5f);
        Assert.False(sound.isPlaying);
        if (deactivated)
        {
            audio.gameObject.SetActive(false);
            audio.gameObject.SetActive(true);
        }
        PlayerLoop.Run(1f);

        Assert.Equal(played, sound.isPlaying);
    }

    [Fact]
    public void InstantiatedPrefabOwnsCopiesOfItsParts()
    {
        ToggleButtonController prefab = SceneObject.LayPrefab<ToggleButtonController>("Level");
        Transform page = new GameObject("Page").transform;

        ToggleButtonController copy = UnityEngine.Object.Instantiate(prefab, page);
        copy.ToggleButton.SetColors(Color.cyan);

        Assert.Equal("Level(Clone)", copy.name);
        Assert.Same(page, copy.transform.parent);
        Assert.Same(copy.transform, copy.ToggleButton.transform.parent);
        Assert.Equal(Color.cyan, SceneObject.Get<Image>(copy.ToggleButton, "_image").color);
        Assert.Equal(Color.white, SceneObject.Get<Image>(prefab.ToggleButton, "_image").color);
        Assert.Same(copy, Assert.Single(UnityEngine.Object.FindObjectsOfType<ToggleButtonController>()));
    }

    [Fact]
    public void LoadedSceneReplacesTheObjectsNotKept()
    {
        GameManager manager = CatalogScene.LayGameManager();
        LoadingScreen loading = LoadingScene.Lay();
        var loaded = new List<string>();
        SceneManager.sceneLoaded += (scene, mode) => loaded.Add(scene.name);

        SceneManager.LoadScene(ChangeSceneNames.Game);

        Assert.Equal(new[] { ChangeSceneNames.Game }, loaded);
        Assert.Equal(ChangeSceneNames.Game, SceneManager.GetActiveScene().name);
        Assert.True(loading == null);
        Assert.Same(manager, GameManager.Instance);
        Assert.True(manager != null);
    }
}
