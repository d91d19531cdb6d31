/// <summary>The maze data assets' shared storage; MazeLightSO imports it statically and calls nothing from it.</summary>
public static class MazeDataHandlerStorage
{
}
