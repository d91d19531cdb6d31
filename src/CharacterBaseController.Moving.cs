using UnityEngine;

public abstract partial class CharacterBaseController
{
	/// <summary>Places the character where its move has brought it; on arrival, ends the move.</summary>
	protected virtual void RefreshView()
	{
		if (this.State != CharacterStateEnum.Moving)
		{
			return;
		}
		Vector2 position = this.MoveBehaviour.GetCalculatedPosition();
		this._mainTransform.position = this._originPosition + new Vector3(position.x, position.y, 0f);
		if (!this.MoveBehaviour.IsMoving)
		{
			this.OnDestinationReached();
		}
	}

	/// <summary>Stops on the point reached and tells who listens.</summary>
	protected virtual void OnDestinationReached()
	{
		this.StopMovingAt(this.CurrentLatticePoint);
		this.CurrentLatticePoint.OccupancyStatus = OccupancyStatusEnum.WITH_CHARACTER;
		this.RaiseOnDestinationReached();
	}
}
