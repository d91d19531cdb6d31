using System;
using DG.Tweening;
using UnityEngine;

public abstract partial class CharacterBaseController : MonoBehaviour
{
    public const float DEFAULT_SPEED = 2f;

	public IMoveBehaviour MoveBehaviour { get; protected set; }

	public LatticePoint CurrentLatticePoint { get; protected set; }

	public CharacterStateEnum State { get; protected set; }

	[HideInInspector]
	public float DefaultSpeed
	{
		get
		{
			return this._defaultSpeed;
		}
	}

	public EaseTypeEnum DefaultEasing
	{
		get
		{
			return this._defaultEasing;
		}
	}

	public event EventHandler<MazeDestinationEventArgs> OnDestinationReachedEvent;

	protected void RaiseOnDestinationReached()
	{
		this.OnDestinationReachedEvent?.Invoke(this, new MazeDestinationEventArgs
		{
			Destination = this.MoveBehaviour.Destination
		});
	}

	public virtual void Setup(LatticeTypeEnum latticeType, LatticePoint startPoint)
	{
	}

	private void Awake()
	{
		this._mainTransform = base.gameObject.transform;
		this.MoveBehaviour = base.GetComponent<IMoveBehaviour>();
	}

	private void Update()
	{
		this.MoveBehaviour.MoveTowardDestination(Time.deltaTime);
		this.RefreshView();
	}

	public virtual void AnimatePop(float delay = 0f, float duration = 2f)
	{
		Sequence sequence = DOTween.Sequence();
		sequence.Append(this._mainTransform.DOScale(this._mainTransform.localScale * 1.2f, duration * 0.2f).SetEase(Ease.OutBack).SetDelay(delay));
		sequence.Append(this._mainTransform.DOScale(this._mainTransform.localScale, duration * 0.8f).SetEase(Ease.Linear));
		sequence.SetDelay(delay);
	}

	public virtual void ApplyRenderingPreset(RenderingPresetSO preset)
	{
	}

	public void StartMoving(MazeDestination destination)
	{
		this.CurrentLatticePoint.OccupancyStatus = OccupancyStatusEnum.WITHOUT_CHARACTER;
		this.UpdateCurrentPointAndDestination(destination.NextPoint, destination);
		this.State = CharacterStateEnum.Moving;
		destination.NextPoint.OccupancyStatus = OccupancyStatusEnum.WITH_CHARACTER;
		this.MoveBehaviour.StartMoving(this._mainTransform.position, destination, this.DefaultSpeed);
	}

	public void StopMovingAt(LatticePoint nextPoint)
	{
		this.MoveBehaviour.StopMoving();
		this._position = this.CurrentLatticePoint.Position;
		this._mainTransform.position = this._originPosition + new Vector3(this._position.x, this._position.y, 0f);
		this.State = CharacterStateEnum.Idle;
	}

	public void UpdateCurrentPointAndDestination(LatticePoint currentPoint, MazeDestination newDestination)
	{
		this.CurrentLatticePoint = currentPoint;
		this.MoveBehaviour.UpdateDestination(this._mainTransform.position, newDestination);
	}

	protected Transform _mainTransform;

	protected Vector2 _position;

	private Vector3 _originPosition;

	[SerializeField]
	protected float _defaultSpeed;

	[SerializeField]
	protected EaseTypeEnum _defaultEasing;
}
