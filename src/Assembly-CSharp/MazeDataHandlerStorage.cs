/// <summary>Shared helpers for maze data assets; MazeLightSO imports it statically and calls nothing from it.</summary>
public static class MazeDataHandlerStorage
{
}
