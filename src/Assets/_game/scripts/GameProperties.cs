/// <summary>The game's fixed settings: scene containers, maze size and timings.</summary>
public static class GameProperties
{
	public const string GAME_SYSTEMS = "GameSystems";
	public const string CONTROLLERS = "Controllers";
	public const float GAME_FAST_INIT_INTERVAL = 0.1f;
	public const int MAZE_SIZE = 8;
	public const float SUCCESS_MESSAGE_DISPLAY_DURATION = 1f;
}
