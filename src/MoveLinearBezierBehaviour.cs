using UnityEngine;

public class MoveLinearBezierBehaviour : MoveBaseBehaviour
{
	public override Vector2 GetCalculatedPosition()
	{
		LatticePoint lattice = base.Destination.NextPoint;
		Vector2 position = lattice.Position;
		Vector2 normalized = (position - this._startPosition).normalized;
		float num = this._speed * this._moveDeltaTime;
		return this._startPosition + normalized * num;
	}
}
