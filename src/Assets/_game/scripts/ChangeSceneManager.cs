using UnityEngine.SceneManagement;

/// <summary>Moves between the game's scenes.</summary>
public static class ChangeSceneManager
{
	public static void GoToGameLevelCatalog()
	{
		SceneManager.LoadScene(ChangeSceneNames.Catalog, LoadSceneMode.Single);
	}
}
