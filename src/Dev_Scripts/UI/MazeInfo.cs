/// The maze being played: its size and its difficulty (the level of its launcher).
public class MazeInfo
{
	public static MazeInfo CurrentInfo { get; set; }

	public MazeSizeEnum MazeSizeEnum { get; }

	public int Difficulty { get; }

	public MazeInfo(MazeSizeEnum mazeSizeEnum, int difficulty)
	{
		MazeSizeEnum = mazeSizeEnum;
		Difficulty = difficulty;
	}
}
