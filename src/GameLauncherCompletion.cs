/*
 * Holds one launcher's progress: its maze pack index, level and win gauge. Updates return new
 * copies that GameCompletion puts in place of the old entry. Points and the star state are derived
 * from Level and the gauge sizes in GameConfig.
 */
using System;

public class GameLauncherCompletion : IEquatable<GameLauncherCompletion>
{
	public readonly MazePackIDEnum ID;
	public readonly int MazePackIndex;
	public int Level;
	public readonly int GaugeValue;
	/// <summary>
	/// True from STAR_LEVEL onward, not only at that exact level.
	/// </summary>
	public bool IsStarred => Level >= ScriptableObjectsManager.GameConfig.STAR_LEVEL;

	public GameLauncherCompletion(MazePackIDEnum id, int mazePackIndex, int level, int gaugeValue)
	{
		ID = id;
		MazePackIndex = mazePackIndex;
		Level = level;
		GaugeValue = gaugeValue;
	}

	public GameLauncherCompletion GetUpdateValueCopy(int mazePackIndex, int offsetGaugeValue)
	{
		return new GameLauncherCompletion(ID, mazePackIndex, Level, GaugeValue + offsetGaugeValue);
	}
	public GameLauncherCompletion GetLevelUpCopy(int mazePackIndex)
	{
		int gaugeSize = ScriptableObjectsManager.GameConfig.GetGaugeSize(Level);
		// The overflow carries on and is clamped at 0. Example: at level 2 with a gauge of 7 and a
		// size of 5, the copy is level 3 with a gauge of 2.
		return new GameLauncherCompletion(ID, mazePackIndex, Level + 1, Math.Max(0, GaugeValue - gaugeSize));
	}
	/// The wins counted on this launcher: the gauges of its past levels and its current gauge.
	public int GetNbPoints()
	{
		int points = GaugeValue;
		// Example: at Level 3 with a gauge of 2, the result is 2 + GetGaugeSize(1) +
		// GetGaugeSize(2).
		for (int level = 1; level < Level; level++)
		{
			points += ScriptableObjectsManager.GameConfig.GetGaugeSize(level);
		}
		return points;
	}
	public bool Equals(GameLauncherCompletion other)
	{
		// Compares all four fields, the same fields that GetHashCode combines.
		return other is not null && ID == other.ID && MazePackIndex == other.MazePackIndex && Level == other.Level && GaugeValue == other.GaugeValue;
	}
	public override bool Equals(object obj)
	{
		return Equals(obj as GameLauncherCompletion);
	}
	public override int GetHashCode()
	{
		return HashCode.Combine(ID, MazePackIndex, Level, GaugeValue);
	}
}
