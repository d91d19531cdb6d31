using System;

public class GameLauncherCompletion : IEquatable<GameLauncherCompletion>
{
	public readonly MazePackIDEnum ID;
	public readonly int MazePackIndex;
	public readonly int Level;
	public readonly int GaugeValue;
	public bool IsStarred => default(bool);

	public GameLauncherCompletion GetUpdateValueCopy(int mazePackIndex, int offsetGaugeValue)
	{
		return null;
	}
	public GameLauncherCompletion GetLevelUpCopy(int mazePackIndex)
	{
		return null;
	}
	public int GetNbPoints()
	{
		return 0;
	}
	public bool Equals(GameLauncherCompletion other)
	{
		return default(bool);
	}
	public override int GetHashCode()
	{
		return 0;
	}
}
