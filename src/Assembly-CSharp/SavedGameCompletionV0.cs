using System;
using System.Collections.Generic;
using System.Linq;

[Serializable]
public class SavedGameCompletionV0
{
	public override string ToString()
	{
		string text = "[";
		bool flag = true;
		foreach (SavedGameCompletionV0.GameLauncherData gameLauncherData in this._launchers)
		{
			if (flag)
			{
				flag = false;
			}
			else
			{
				text += ",";
			}
			text += gameLauncherData.ToString();
		}
		text += "]";
		return string.Concat(new string[]
		{
			"(SavedCompletion[nb Tile] ",
			this._nbTile.ToString(),
			" : Launchers",
			text,
			"],(did user touched one nec ?)"
		});
	}

	public readonly List<SavedGameCompletionV0.GameLauncherData> _launchers;

	public readonly int _nbTile;

	[Serializable]
	public class GameLauncherData
	{
		public GameLauncherCompletion ConvertToGameLauncherCompletion()
		{
			if (this._level > 0)
			{
				foreach (GameLauncherCompletion gameLauncherCompletion in SaveState.gameLauncherCompletions)
				{
					if (gameLauncherCompletion._id == this._id && gameLauncherCompletion._mazePackIndex == this._mazePackIndex)
					{
						gameLauncherCompletion._level = this._level;
					}
				}
			}
			return new GameLauncherCompletion(this._id, this._mazePackIndex, this._level, this._gaugeValue);
		}

		private void UpdateLevelAndGauge()
		{
			if (this._level > 0)
			{
				foreach (GameLauncherCompletion gameLauncherCompletion in SaveState.gameLauncherCompletions)
				{
					if (gameLauncherCompletion._id == this._id && gameLauncherCompletion._mazePackIndex == this._mazePackIndex)
					{
						gameLauncherCompletion._level = this._level;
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
