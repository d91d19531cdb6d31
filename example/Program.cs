using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

// The host: plays Unity's part for the game (lays each scene, steps frames, feeds taps and swipes).
public static class Program
{
    public static void Main(string[] args)
    {
        string dataPath = Path.Combine(AppContext.BaseDirectory, "data");
        if (Array.IndexOf(args, "--fresh") >= 0 && Directory.Exists(dataPath))
            Directory.Delete(dataPath, true);
        Directory.CreateDirectory(dataPath);

        PlayerLoop.Reset(dataPath);
        GameAssets.Load();
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            Console.WriteLine("[host] scene loaded: " + scene.name);
            Scenes.Lay(scene.name);
        };

        SceneManager.LoadScene(ChangeSceneNames.Loading);
        PlayerLoop.RunUntil(() => SceneManager.GetActiveScene().name == ChangeSceneNames.Catalog, 30f);
        Console.WriteLine("[host] scene reached: " + SceneManager.GetActiveScene().name);
    }
}
