/*
 * Takes a serializable snapshot of launcher completion for saving. Each GameLauncherCompletion is
 * copied into a GameLauncherData holding its id, pack index, level and gauge, alongside a tile
 * count. Converting back builds a new GameLauncherCompletion. When the saved level is above zero,
 * it also writes that level into every matching entry of the shared
 * SaveState.gameLauncherCompletions list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

[Serializable]
public class SavedGameCompletionV0
{
	public SavedGameCompletionV0(List<GameLauncherCompletion> launchers, int nbTile)
	{
		// ConvertAll builds a new list of copies; the given completions are not kept.
		this._launchers = launchers.ConvertAll((GameLauncherCompletion launcher) => new GameLauncherData(launcher));
		this._nbTile = nbTile;
	}

	public override string ToString()
	{
		string launchersText = "[";
		bool isFirst = true;
		foreach (GameLauncherData gameLauncherData in this._launchers)
		{
			if (isFirst)
			{
				isFirst = false;
			}
			else
			{
				launchersText += ",";
			}
			launchersText += gameLauncherData.ToString();
		}
		launchersText += "]";
		// With nbTile 12 and no launchers the text is "(SavedCompletion[nb Tile] 12 :
		// Launchers[]],(did user touched one nec ?)".
		return string.Concat(new string[]
		{
			"(SavedCompletion[nb Tile] ",
			this._nbTile.ToString(),
			" : Launchers",
			launchersText,
			"],(did user touched one nec ?)"
		});
	}

	public readonly List<GameLauncherData> _launchers;

	public readonly int _nbTile;

	[Serializable]
	public class GameLauncherData
	{
		public GameLauncherData(GameLauncherCompletion completion)
		{
			this._id = completion.ID;
			this._mazePackIndex = completion.MazePackIndex;
			this._level = completion.Level;
			this._gaugeValue = completion.GaugeValue;
		}

		public GameLauncherCompletion ConvertToGameLauncherCompletion()
		{
			// A level of 0 or below skips the write-back. Otherwise every live entry with the same
			// ID and pack index, not just the first, gets the saved level. The returned object
			// carries the saved values in either case.
			if (this._level > 0)
			{
				foreach (GameLauncherCompletion gameLauncherCompletion in SaveState.gameLauncherCompletions)
				{
					if (gameLauncherCompletion.ID == this._id && gameLauncherCompletion.MazePackIndex == this._mazePackIndex)
					{
						gameLauncherCompletion.Level = this._level;
					}
				}
			}
			return new GameLauncherCompletion(this._id, this._mazePackIndex, this._level, this._gaugeValue);
		}

		private void UpdateLevelAndGauge()
		{
			// Does the same level write-back without building a new object; the gauge value is not
			// written.
			if (this._level > 0)
			{
				foreach (GameLauncherCompletion gameLauncherCompletion in SaveState.gameLauncherCompletions)
				{
					if (gameLauncherCompletion.ID == this._id && gameLauncherCompletion.MazePackIndex == this._mazePackIndex)
					{
						gameLauncherCompletion.Level = this._level;
					}
				}
			}
		}

		public override string ToString()
		{
			return string.Concat(new string[]
			{
				"(GameLauncherCompletion[",
				this._id.ToString(),
				"],index[",
				this._mazePackIndex.ToString(),
				"]level[",
				this._level.ToString(),
				"] gaugeValue[",
				this._gaugeValue.ToString(),
				"])"
			});
		}

		public readonly MazePackIDEnum _id;

		public readonly int _mazePackIndex;

		public readonly int _level;

		public readonly int _gaugeValue;
	}
}
