using UnityEngine;

/// <summary>Waits for seconds of the game's time (stopped while the time scale is 0), as long as the game is there.</summary>
public class WaitForTimelineSeconds : CustomYieldInstruction
{
	private readonly float _endTime;
	private readonly GameController _gameController;

	public WaitForTimelineSeconds(float seconds, GameController gameController)
	{
		_endTime = Time.time + seconds;
		_gameController = gameController;
	}

	public override bool keepWaiting => _gameController != null && Time.time < _endTime;
}
