using UnityEngine;

public class MoveLinearBezierBehaviour : MoveBaseBehaviour
{
	public override Vector2 GetCalculatedPosition()
	{
		LatticePoint nextPoint = base.Destination.NextPoint;
		Vector2 position = nextPoint.Position;
		Vector2 direction = (position - this._startPosition).normalized;
		float distance = this._speed * this._moveDeltaTime;
		return this._startPosition + direction * distance;
	}
}
