using UnityEngine;

public class CharacterHeroController : CharacterBaseController
{
	private MazeData _maze;

	private float _moveAngle;

	private float? _nextMoveAngle;

	public void Setup(LatticePoint startPoint)
	{
		this._maze = Object.FindObjectOfType<MazeController>().MazeToSolve;
		base.gameObject.SetActive(true);
		this.Teleport(startPoint);
		this.AnimatePop(0f, 2f);
	}

	public void Hide()
	{
		base.gameObject.SetActive(false);
	}

	public bool IsMoving()
	{
		return base.State == CharacterStateEnum.Moving;
	}

	/// <summary>True when a wall stands at that angle: a swipe there pushes the hero against it.</summary>
	public bool CanBePushed(float angle)
	{
		return this._maze.GetLatticePointByGivenAngle(base.CurrentLatticePoint, angle) == null;
	}

	/// <summary>Sends the hero sliding at that angle; while it moves, the angle is taken at the next point.</summary>
	public void MoveHero(float angle)
	{
		if (this.IsMoving())
		{
			this._nextMoveAngle = angle;
			return;
		}
		this.TryMoveFrom(base.CurrentLatticePoint, angle);
	}

	/// <summary>Puts the hero on a point at once, where it arrives.</summary>
	public void Teleport(LatticePoint point)
	{
		if (base.CurrentLatticePoint != null)
		{
			base.CurrentLatticePoint.OccupancyStatus = OccupancyStatusEnum.WITHOUT_CHARACTER;
		}
		base.UpdateCurrentPointAndDestination(point, new MazeDestination(point, null));
		base.StopMovingAt(point);
		this.OnDestinationReached();
	}

	public void PlayFatherJingleHappyAnimation()
	{
		this.AnimatePop(0f, GameProperties.SUCCESS_MESSAGE_DISPLAY_DURATION);
	}

	/// <summary>Slides on while the way is open over plain path: a collectible, a tunnel entrance or the end point stops the hero.</summary>
	protected override void OnDestinationReached()
	{
		LatticePoint reachedPoint = base.CurrentLatticePoint;
		reachedPoint.CurrentState = LatticePointStateEnum.Explored;
		float? nextMoveAngle = this._nextMoveAngle;
		this._nextMoveAngle = null;
		if (base.State == CharacterStateEnum.Moving && (reachedPoint.tile.name == TileEmitter.TILE_NAME_PATH || reachedPoint.tile.name == TileEmitter.TILE_NAME_TUNNEL_EXIT))
		{
			if ((nextMoveAngle != null && this.TryMoveFrom(reachedPoint, nextMoveAngle.Value)) || this.TryMoveFrom(reachedPoint, this._moveAngle))
			{
				return;
			}
		}
		base.OnDestinationReached();
	}

	private bool TryMoveFrom(LatticePoint point, float angle)
	{
		LatticePoint nextPoint = this._maze.GetLatticePointByGivenAngle(point, angle);
		if (nextPoint == null || nextPoint.tile.name == TileEmitter.TILE_NAME_ROCK)
		{
			return false;
		}
		this._moveAngle = angle;
		base.StartMoving(new MazeDestination(nextPoint, this._maze.GetLatticePointByGivenAngle(nextPoint, angle)));
		return true;
	}
}
