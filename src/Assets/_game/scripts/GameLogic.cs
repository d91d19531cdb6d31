using UnityEngine;

/// <summary>The state of the game being played: levels played, the timer's stop flag, open dialogues.</summary>
public static class GameLogic
{
	private static bool _stopTimerFlag;

	public static int Level { get; private set; }

	/// <summary>A new level is played: its timer may run.</summary>
	public static void IncrementLevel(int nbLevels)
	{
		Level += nbLevels;
		_stopTimerFlag = false;
	}

	public static void SetStopTimerFlag(bool stop)
	{
		_stopTimerFlag = stop;
	}

	public static bool CheckStopTimerFlag()
	{
		return _stopTimerFlag;
	}

	/// <summary>True while a popup of the scene is open.</summary>
	public static bool CheckDialogueOpen()
	{
		foreach (BasePopupUIController popup in Object.FindObjectsOfType<BasePopupUIController>())
		{
			if (popup.IsOpen)
				return true;
		}
		return false;
	}
}
