/*
 * Runs one maze round. Awake finds the scene objects by name and subscribes to the hero's
 * destination-reached event. DoWaitSetupGame waits for system initialization, generates a maze,
 * hides the pieces and builds the maze, then StartGame places the hero, collectibles and tunnels
 * one frame later. The public Attempt methods are input entry points that act only when every
 * readiness check passes. The destination handler then chooses between a win, a tunnel activation
 * and a collectible pickup, using the name of the reached tile and a scan of the maze's tile
 * names.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class GameController : MonoBehaviour
{
	private GameUIController _gameUI;
	private GameViewController _gameView;
	private MazeData _currentMaze;
	private MazeController _mazeController;
	private CharacterHeroController _heroController;
	/// <summary>
	/// Filled in Awake with exactly four collectibles, in name order.
	/// </summary>
	private List<CollectibleController> _collectiblesControllers = new List<CollectibleController> ();
	/// <summary>
	/// Filled in Awake with exactly two tunnels.
	/// </summary>
	private List<TunnelController> _tunnelControllers = new List<TunnelController> ();
	private DarkModeController darkModeController;
	/// <summary>
	/// Set when an input is accepted while the hero is already moving. While it stays true, further
	/// input during that move is dropped, so at most one extra input is queued per move.
	/// </summary>
	private bool _moveHeroInputReceivedWhileMoving = false;
	/// <summary>
	/// When true, ReportSwipeStartPosition logs swipe starts; otherwise that method does nothing.
	/// </summary>
	public bool collectSwipeStats = false;

	public CharacterHeroController HeroController {
		get { return _heroController; }
		private set { _heroController = value; }
	}

	/// <summary>
	/// Looks up objects by their exact scene names. If any one is absent, GameObject.Find returns
	/// null and the GetComponent call throws. Subscribing here means the handler sees every
	/// destination the hero reaches.
	/// </summary>
	void Awake ()
	{
		_gameUI = GameObject.Find ("GameUI").GetComponent<GameUIController> ();
		_gameUI.Hide ();
		_gameView = GameObject.Find ("GameView").GetComponent<GameViewController> ();
		_mazeController = GameObject.Find ("MazeController").GetComponent<MazeController> ();
		HeroController = GameObject.Find ("CharacterHero").GetComponent<CharacterHeroController> ();
		HeroController.OnDestinationReachedEvent += HeroController_OnDestinationReachedEvent;
		_collectiblesControllers.Add (GameObject.Find ("Collectible").GetComponent<CollectibleController> ());
		_collectiblesControllers.Add (GameObject.Find ("Collectible2").GetComponent<CollectibleController> ());
		_collectiblesControllers.Add (GameObject.Find ("Collectible3").GetComponent<CollectibleController> ());
		_collectiblesControllers.Add (GameObject.Find ("Collectible4").GetComponent<CollectibleController> ());
		_tunnelControllers.Add (GameObject.Find ("Tunnel1").GetComponent<TunnelController> ());
		_tunnelControllers.Add (GameObject.Find ("Tunnel2").GetComponent<TunnelController> ());
		darkModeController = (DarkModeController)FindMonobehaviorByContainerName (GameProperties.GAME_SYSTEMS, GameProperties.CONTROLLERS, "DarkModeController");
	}

	public IEnumerator DoWaitInitGame ()
	{
		// Waits one frame before hiding the UI and showing the maze and view.
		yield return null;
		_gameUI.Hide ();
		_mazeController.Show ();
		_gameView.Show ();
	}

	private IEnumerator DoWaitSetupGame ()
	{
		// continually check that system initialization has completed
		while (!GameSystems.IsGameInitialized ()) {
			// Polls at a fixed interval rather than every frame until GameSystems reports it is
			// ready.
			yield return new WaitForSeconds (GameProperties.GAME_FAST_INIT_INTERVAL);
		}

		_currentMaze = MazeGenerator.GenerateMaze (GameProperties.MAZE_SIZE);

		// Pieces are hidden before the maze is built and only placed in StartGame, one frame after
		// Setup.
		foreach (CollectibleController item in _collectiblesControllers) {
			item.Hide ();
		}
		foreach (TunnelController item in _tunnelControllers) {
			item.Hide ();
		}
		HeroController.Hide ();
		_mazeController.Setup (_currentMaze);
		yield return null;
		StartGame ();
	}

	private void StartGame ()
	{
		_gameUI.Setup ();
		_mazeController.Show ();
		GameLogic.IncrementLevel (1);
		HeroController.Setup (_currentMaze.GetStartPoint ());
		foreach (CollectibleController item in _collectiblesControllers) {
			item.Setup (_currentMaze.GetRandomCollectiblePoint ());
		}
		foreach (TunnelController item in _tunnelControllers) {
			// Each tunnel takes a random entrance point and a random exit point chosen by tile
			// name. The obstacle indicator is then applied to both points.
			LatticePoint entranceLatticePoint = _currentMaze.GetRandomPointForTile (TileEmitter.TILE_NAME_TUNNEL_ENTRANCE);
			LatticePoint exitLatticePoint = _currentMaze.GetRandomPointForTile (TileEmitter.TILE_NAME_TUNNEL_EXIT);
			item.Setup (entranceLatticePoint, exitLatticePoint);
			ApplyObstacleIndicatorOnTunnelExitEntrance (entranceLatticePoint, exitLatticePoint, _currentMaze);
		}
		_mazeController.GetEndPoint ().tile.Show ();
		// A zoom-out over 0.5 is immediately followed by a zoom-in over 1.5, which forms the
		// opening camera move.
		_gameView.ZoomOut (0.5f);
		_gameView.ZoomIn (1.5f);
		LogUtil.I ("Game started!");
	}

	public void ApplyRenderingPreset (RenderingPresetSO preset)
	{
		// The preset carries two tint ids: one goes to the game view and the other to the dark
		// mode controller.
		_gameView.SetColorControlPPPID (ShaderID.GAME_ObjectDayNightColorHelper.ID, preset.objectTintColorPPPID);
		darkModeController.SetColorControlPPPID (ShaderID.GAME_ObjectDayNightColorHelper.ID, preset.objectDarkModeTintColorPPPID);
	}

	private IEnumerator DoHeroHasReachedEndPoint ()
	{
		// The animation plays for a fixed duration before the success message appears.
		HeroController.PlayFatherJingleHappyAnimation ();
		yield return new WaitForSeconds (GameProperties.SUCCESS_MESSAGE_DISPLAY_DURATION);
		_gameUI.ShowEndGameSuccessMessage ();
	}

	private void HeroController_OnDestinationReachedEvent (object sender, MazeDestinationEventArgs args)
	{
		// Reaching the end point counts as a win only when no collectible tiles remain; otherwise
		// nothing happens. Only one branch runs per arrival.
		if (args.reachedPoint.Equals (_currentMaze.GetEndPoint ())) {
			if (!HasCollectibles ()) {
				LogUtil.I ("Winner! to play again, run it tricky style");
				_gameUI.GameController_OnHeroHasReachedEndPoint ();
				StartCoroutine (DoHeroHasReachedEndPoint ());
			}
		} else if (args.reachedPoint.tile.name.Equals (TileEmitter.TILE_NAME_TUNNEL_ENTRANCE)) {
			// Every tunnel whose entrance equals the reached point is activated, not just the
			// first match.
			foreach (TunnelController item in _tunnelControllers) {
				if (args.reachedPoint.Equals (item.GetEntrancePoint ())) {
					item.ActivateTunnel ();
				}
			}
		} else if (args.reachedPoint.tile.name.Equals (TileEmitter.TILE_NAME_COLLECTIBLE)) {
			DisableCollectedCollectible (args.reachedPoint);
			// Counting runs after DisableCollectedCollectible, so it sees the maze state that call
			// leaves behind.
			NotifyRemainingCollectibles ();
		}
	}

	private void NotifyRemainingCollectibles ()
	{
		int collectibleCount = 0;
		// Walks every lattice point and counts the tiles still named as collectibles.
		foreach (LatticePoint item in _currentMaze.latticePointMatrixFlat) {
			if (item.tile.name.Equals (TileEmitter.TILE_NAME_COLLECTIBLE)) {
				collectibleCount++;
			}
		}
		LogUtil.I ("remaining collectibles : {0}", collectibleCount);
	}

	private bool HasCollectibles ()
	{
		// Returns at the first collectible tile found, so an empty maze or one with no
		// collectibles returns false.
		foreach (LatticePoint item in _currentMaze.latticePointMatrixFlat) {
			if (item.tile.name.Equals (TileEmitter.TILE_NAME_COLLECTIBLE)) {
				return true;
			}
		}
		return false;
	}

	private bool HasJustUnlockedEndPoint {
		get {
			// The inverse of HasCollectibles: true only when no collectible tile remains.
			foreach (LatticePoint item in _currentMaze.latticePointMatrixFlat) {
				if (item.tile.name.Equals (TileEmitter.TILE_NAME_COLLECTIBLE)) {
					return false;
				}
			}
			return true;
		}
	}

	public void ReportSwipeStartPosition (Vector2 startPosition)
	{
		if (collectSwipeStats) {
			// Maps the screen position to the nearest maze lattice point, then logs both.
			LatticePoint lp = _mazeController.GetNearestPositionfromScreentoMazeCoordinate (startPosition);
			LogUtil.I ("start swipe recorded. values:");
			LogUtil.I ("touch x:{0} y:{1}", startPosition.x, startPosition.y);
			LogUtil.I ("coordinateX:{0}; coordinateY:{1}", lp.coordinateX, lp.coordinateY);
		}
	}

	public void AttemptInputMoveHero (float angle)
	{
		// All six conditions must hold, covering UI, cinematic, own readiness, teaser, stopped
		// timer and open dialogue.
		if (_gameUI.CheckIsReadyToAcceptInput () &&
			!_gameView.CheckIsPlayingCinematic () &&
			CheckIsReadyToAcceptInput () &&
			!_gameView.IsTeaserShown &&
			!GameLogic.CheckStopTimerFlag () &&
			!GameLogic.CheckDialogueOpen ()) {
			if (HeroController.IsMoving () &&
				_moveHeroInputReceivedWhileMoving) {
				return;
			}
			// Records whether this input arrived mid-move. Example: the hero is moving and the
			// flag is false; a swipe sets it true, and a second swipe then returns early above
			// unless a branch below clears it.
			_moveHeroInputReceivedWhileMoving = HeroController.IsMoving ();
			LatticePoint neighborLatticePoint = _currentMaze.GetLatticePointByGivenAngle (HeroController.CurrentLatticePoint, angle);
			if (HeroController.IsMoving ()) {
				// During a move, a pushable hero is moved at once and the flag stays set.
				if (HeroController.CanBePushed (angle)) {
					Debug.LogFormat ("can be pushed");
					HeroController.MoveHero (angle);
				} else {
					Debug.LogFormat ("tilename : {0}", neighborLatticePoint.tile.name);
					// Rock and tunnel-entrance neighbours block the queued move and leave the flag
					// set. A tunnel exit or any other tile moves the hero and clears the flag, so
					// another input can be taken during the move.
					switch (neighborLatticePoint.tile.name) {
					case TileEmitter.TILE_NAME_ROCK:
					case TileEmitter.TILE_NAME_TUNNEL_ENTRANCE:
						break;
					case TileEmitter.TILE_NAME_TUNNEL_EXIT:
						_moveHeroInputReceivedWhileMoving = false;
						HeroController.MoveHero (angle);
						break;
					default:
						_moveHeroInputReceivedWhileMoving = false;
						HeroController.MoveHero (angle);
						break;
					}
				}
			} else {
				// When the hero is standing still and pushable, the move is handed to the tunnel
				// whose entrance the hero stands on. The method returns even if no tunnel matches,
				// so the hero does not move.
				if (HeroController.CanBePushed (angle)) {
					foreach (TunnelController item in _tunnelControllers) {
						if (HeroController.CurrentLatticePoint.Equals (item.GetEntrancePoint ())) {
							item.MoveHeroFromEntranceTunnel (angle);
							break;
						}
					}
					return;
				}
				// Standing still, a neighbour that is a tunnel exit, rock or tunnel entrance
				// blocks the move.
				switch (neighborLatticePoint.tile.name) {
				case TileEmitter.TILE_NAME_TUNNEL_EXIT:
				case TileEmitter.TILE_NAME_ROCK:
				case TileEmitter.TILE_NAME_TUNNEL_ENTRANCE:
					break;
				default:
					HeroController.MoveHero (angle);
					break;
				}
			}
		}
	}

	public void AttemptInputGameIsOver ()
	{
		// Uses fewer checks than movement input and ignores the teaser and dialogue state. When
		// the checks pass, it subscribes the handler that runs after the game-over cinematic
		// completes.
		if (_gameUI.CheckIsReadyToAcceptInput () &&
			!_gameView.CheckIsPlayingCinematic () &&
			CheckIsReadyToAcceptInput () &&
			!GameLogic.CheckStopTimerFlag ()
		) {
			if (HeroController.IsMoving () &&
				_moveHeroInputReceivedWhileMoving) {
				return;
			}
			_gameView.OnGameOverCinematicCompletedEvent += _gameView_OnGameOverCinematicCompletedEvent;
		}
	}

	public void AttemptDisplayHint ()
	{
		// The hero must be standing still and the maze must allow a hint.
		if (_gameUI.CheckIsReadyToAcceptInput () &&
			_mazeController.CheckHintCanBeDisplayed () &&
			!_gameView.CheckIsPlayingCinematic () &&
			!HeroController.IsMoving () &&
			CheckIsReadyToAcceptInput () &&
			!GameLogic.CheckStopTimerFlag ()) {
			// Marks a randomly chosen cheap route on the solution list, then waits for the hint
			// cinematic to complete.
			int cheapRoute = _currentMaze.GetRandomCheapRouteNumber ();
			_currentMaze.ResetRouteTypesForSolutionCoordinateList (cheapRoute);
			_gameView.OnHintCinematicCompletedEvent += _gameView_OnHintCinematicCompletedEvent;
		}
	}

	public void AttemptDisplayTileIndicatorOnEndPoint ()
	{
		if (_gameUI.CheckIsReadyToAcceptInput () &&
			_mazeController.CheckHintCanBeDisplayed () &&
			!_gameView.CheckIsPlayingCinematic () &&
			!HeroController.IsMoving () &&
			CheckIsReadyToAcceptInput () &&
			!GameLogic.CheckStopTimerFlag ()) {
			// Applies the non-cheat solution route, tints the end tile cyan and zooms in on it
			// using four timing values.
			_currentMaze.ApplySolutionCoordinateListNonCheatRoute ();
			_mazeController.GetEndPoint ().tile.SetMaterial ("FinalScreenMaterial", Color.cyan);
			_gameView.ZoomInOnPoint (_mazeController.GetEndPoint (), null, 0.2f, 0.4f, 0.2f, 2.0f);
		}
	}

	public void AttemptCheatWin ()
	{
		// Skips the stopped-timer check; it still requires the hero to be standing still.
		if (_gameUI.CheckIsReadyToAcceptInput () &&
			!_gameView.CheckIsPlayingCinematic () &&
			!HeroController.IsMoving () &&
			CheckIsReadyToAcceptInput ()
		) {
			LogUtil.I ("Cheat activated!");
			// Teleporting onto the end point can trigger the destination handler, where the win
			// still depends on no collectibles remaining.
			HeroController.Teleport (_mazeController.GetEndPoint ());
		}
	}
}
