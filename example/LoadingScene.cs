using UnityEngine;

/// The loading scene: the loading screen with its two canvas groups, leading to the catalog.
public static class LoadingScene
{
    public static LoadingScreen Lay()
    {
        return SceneObject.Lay<LoadingScreen>("LoadingScreen", null, ("_sceneNameToLoad", ChangeSceneNames.Catalog));
    }
}
