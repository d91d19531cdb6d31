using UnityEngine;

// Lays out each scene's objects as Unity would load the scene (no scene files are written).
public static class Scenes
{
    public static void Lay(string sceneName)
    {
        switch (sceneName)
        {
            case ChangeSceneNames.Loading:
                LoadingScene.Lay();
                break;
            case ChangeSceneNames.Catalog:
                CatalogScene.Lay();
                break;
            case ChangeSceneNames.Game:
                GameScene.Lay();
                break;
            default:
                Debug.LogError("No layout for scene " + sceneName);
                break;
        }
    }
}
