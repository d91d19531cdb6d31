using System;
using System.Collections;
using UnityEngine;

public partial class GameController
{
	private const string OBSTACLE_INDICATOR_MATERIAL = "ObstacleIndicatorMaterial";
	private bool _isGameOver = false;
	private GameOverEnum _gameOverReason;

	public MazeController MazeController {
		get { return _mazeController; }
	}

	public bool HasCompleteTheTutorial {
		get { return App.Instance.DataManager.GetBoolProgression (Keys.TUTORIAL_COMPLETE, false); }
	}

	void Start ()
	{
		StartCoroutine (DoWaitSetupGame ());
	}

	void Update ()
	{
		if (CheckIsReadyToAcceptInput () &&
			!GameLogic.CheckStopTimerFlag () &&
			!GameLogic.CheckDialogueOpen () &&
			_gameUI.TryDecreaseTimer (Time.deltaTime)) {
			StartCoroutine (DoWaitGameOver (GameOverEnum.TimeIsOver));
		}
	}

	/// <summary>The maze direction (y down) of a swipe angle measured on screen (y up) from up, snapped to a neighbour tile.</summary>
	public Vector2 GetTileDirection (float swipeAngle)
	{
		float angle = Mathf.Round ((-swipeAngle - 90f) / 90f) * 90f * Mathf.Deg2Rad;
		return new Vector2 (Mathf.Round (Mathf.Cos (angle)), Mathf.Round (Mathf.Sin (angle)));
	}

	public void TryInputMoveOnSwipe (Vector2 tileDirection, bool hasConsumedAnHint)
	{
		if (hasConsumedAnHint) {
			_mazeController.HideWay ();
		}
		AttemptInputMoveHero (Mathf.Atan2 (tileDirection.y, tileDirection.x) * Mathf.Rad2Deg);
	}

	public void TryManualMoveHero (Vector2 swipeOrigin, float swipeAngle, bool hasConsumedAnHint)
	{
		ReportSwipeStartPosition (swipeOrigin);
		TryInputMoveOnSwipe (GetTileDirection (swipeAngle), hasConsumedAnHint);
		_gameUI.GameController_OnAttemptInputMoveHeroResult (HeroController.IsMoving ());
	}

	/// <summary>Takes the collectibles left and puts the hero on the end point.</summary>
	public void CheatWinGame ()
	{
		foreach (CollectibleController item in _collectiblesControllers) {
			if (item.LatticePoint.tile.name.Equals (TileEmitter.TILE_NAME_COLLECTIBLE)) {
				DisableCollectedCollectible (item.LatticePoint);
			}
		}
		AttemptCheatWin ();
	}

	/// <summary>Shows the player the way to the end point for some seconds.</summary>
	public void ReduceMaze (float hintDuration, bool lightEndPoint)
	{
		_mazeController.ShowWay (_mazeController.HintPath, hintDuration, Color.cyan);
		if (lightEndPoint) {
			_mazeController.GetEndPoint ().tile.SetMaterial ("FinalScreenMaterial", Color.cyan);
		}
	}

	/// <summary>Plays the same maze again: hero on the start, collectibles back, counters and timer reset.</summary>
	public void RestartLevel ()
	{
		StopAllCoroutines ();
		_gameView.OnGameOverCinematicCompletedEvent -= _gameView_OnGameOverCinematicCompletedEvent;
		_isGameOver = false;
		_moveHeroInputReceivedWhileMoving = false;
		_mazeController.HideWay ();
		foreach (LatticePoint item in _currentMaze.latticePointMatrixFlat) {
			item.CurrentState = LatticePointStateEnum.Unexplored;
		}
		foreach (CollectibleController item in _collectiblesControllers) {
			item.Setup (item.LatticePoint);
		}
		HeroController.Setup (_currentMaze.GetStartPoint ());
		_gameUI.Setup ();
		GameLogic.SetStopTimerFlag (false);
	}

	/// <summary>What happens once the last move of the counter is played: the game is over unless the hero wins.</summary>
	public Action GetEvent ()
	{
		return () => StartCoroutine (DoWaitGameOver (GameOverEnum.TileCounterIsOver));
	}

	public bool CheckIsReadyToAcceptInput ()
	{
		return HeroController.CurrentLatticePoint != null && !_isGameOver &&
			!(HeroController.CurrentLatticePoint.Equals (_currentMaze.GetEndPoint ()) && !HasCollectibles ());
	}

	private IEnumerator DoWaitGameOver (GameOverEnum gameOver)
	{
		_gameOverReason = gameOver;
		yield return new WaitWhile (() => HeroController.IsMoving ());
		if (!CheckIsReadyToAcceptInput ()) {
			yield break;
		}
		AttemptInputGameIsOver ();
		_gameView.PlayGameOverCinematic ();
	}

	/// <summary>The component named objectName on the object of that name under container/subContainer.</summary>
	private static MonoBehaviour FindMonobehaviorByContainerName (string containerName, string subContainerName, string objectName)
	{
		Transform item = GameObject.Find (containerName).transform.Find (subContainerName).Find (objectName);
		foreach (MonoBehaviour behaviour in item.GetComponents<MonoBehaviour> ()) {
			if (behaviour.GetType ().Name == objectName) {
				return behaviour;
			}
		}
		return null;
	}

	/// <summary>Marks a tunnel's entrance and exit as obstacles that no swipe steps onto from a neighbour.</summary>
	private void ApplyObstacleIndicatorOnTunnelExitEntrance (LatticePoint entrance, LatticePoint exit, MazeData maze)
	{
		foreach (LatticePoint item in maze.latticePointMatrixFlat) {
			if (item == entrance || item == exit) {
				item.tile.SetMaterial (OBSTACLE_INDICATOR_MATERIAL, Color.magenta);
			}
		}
	}

	private void DisableCollectedCollectible (LatticePoint point)
	{
		foreach (CollectibleController item in _collectiblesControllers) {
			if (item.LatticePoint == point) {
				item.Collect ();
			}
		}
		if (HasJustUnlockedEndPoint) {
			StartCoroutine (_mazeController.EndPoint.DoAnimateUnlock ());
		}
	}

	private void _gameView_OnGameOverCinematicCompletedEvent (object sender, EventArgs args)
	{
		_gameView.OnGameOverCinematicCompletedEvent -= _gameView_OnGameOverCinematicCompletedEvent;
		_isGameOver = true;
		GameLogic.SetStopTimerFlag (true);
		_gameUI.ShowEndGameOverMessage (_gameOverReason);
	}

	private void _gameView_OnHintCinematicCompletedEvent (object sender, EventArgs args)
	{
		_gameView.OnHintCinematicCompletedEvent -= _gameView_OnHintCinematicCompletedEvent;
		_mazeController.ShowWay (_currentMaze.Route, App.Instance.GameConfig.NbSecondsForVideoHint, Color.yellow);
	}
}
