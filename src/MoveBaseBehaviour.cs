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
	}

	public virtual void StopMoving()
	{
	}

	public virtual void UpdateDestination(Vector2 currentPosition, MazeDestination newDestination)
	{
	}
}
