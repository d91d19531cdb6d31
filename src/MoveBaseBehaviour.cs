using UnityEngine;

public abstract partial class MoveBaseBehaviour : MonoBehaviour, IMoveBehaviour
{
	[SerializeField]
	protected float _speed;

	public bool IsMoving { get; protected set; }

	public EaseTypeEnum EaseType { get; set; }

	public float OneTileMoveDuration { get; set; }

	public MazeDestination Destination { get; protected set; }

	public abstract Vector2 GetCalculatedPosition();

	protected float _moveEndTime;

	protected float _moveDeltaTime;

	protected Vector2 _startPosition;

	public virtual void StartMoving(Vector2 currentPosition, MazeDestination destination, float speed)
	{
		this._speed = speed;
		this.IsMoving = true;
		this.UpdateDestination(currentPosition, destination);
	}

	public virtual void StopMoving()
	{
		this.IsMoving = false;
		this._moveDeltaTime = 0f;
	}

	public virtual void UpdateDestination(Vector2 currentPosition, MazeDestination newDestination)
	{
		this._startPosition = currentPosition;
		this.Destination = newDestination;
		this._moveDeltaTime = 0f;
		this.OneTileMoveDuration = Vector2.Distance(currentPosition, newDestination.NextPoint.Position) / this._speed;
		this._moveEndTime = Time.time + this.OneTileMoveDuration;
	}

	/// <summary>Advances the move by deltaTime; true when the destination is reached.</summary>
	public virtual bool MoveTowardDestination(float deltaTime)
	{
		if (!this.IsMoving)
		{
			return false;
		}
		this._moveDeltaTime = Mathf.Min(this._moveDeltaTime + deltaTime, this.OneTileMoveDuration);
		if (this._moveDeltaTime < this.OneTileMoveDuration)
		{
			return false;
		}
		this.IsMoving = false;
		return true;
	}
}
