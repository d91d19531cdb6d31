/// <summary>The systems the game scene needs before it can make a maze.</summary>
public static class GameSystems
{
	/// <summary>True once the assets are loaded and the game manager is there.</summary>
	public static bool IsGameInitialized()
	{
		return ScriptableObjectsManager.Settings != null && ScriptableObjectsManager.GameConfig != null && GameManager.Instance != null;
	}
}
