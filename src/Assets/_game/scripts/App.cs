/// <summary>The game's services, as the game scene reaches them.</summary>
public class App
{
	public static App Instance { get; } = new App();

	public DataManager DataManager { get; } = new DataManager();

	public GameManager GameManager => GameManager.Instance;

	public AdController AdsManager => AdController.Instance;

	public GameConfigSO GameConfig => ScriptableObjectsManager.GameConfig;
}
