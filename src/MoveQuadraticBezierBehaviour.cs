using UnityEngine;

public class MoveQuadraticBezierBehaviour : MoveBaseBehaviour
{
	public override Vector2 GetCalculatedPosition()
	{
		LatticePoint lattice = this.Destination.NextPoint;
		Vector2 position = lattice.Position;
		Vector2 vector = GameMapHelper.DirectionInMap(this._startPosition, position);
		Vector2 p = position;
		if (vector == Vector2.left)
		{
			p = position + Vector2.up * 100f;
		}
		if (vector == Vector2.up)
		{
			p = position + Vector2.right * 100f;
		}
		if (vector == Vector2.right)
		{
			p = position + Vector2.down * 100f;
		}
		if (vector == Vector2.down)
		{
			p = position + Vector2.left * 100f;
		}
		return this.calculateQuadraticBezierPosition(this._startPosition, p, position, this._moveDeltaTime / base.OneTileMoveDuration);
	}

	private Vector2 calculateQuadraticBezierPosition(Vector2 po, Vector2 p1, Vector2 p2, float percent)
	{
		float x = Mathf.Pow(1f - percent, 2f) * po.x + 2f * percent * (1f - percent) * p1.x + Mathf.Pow(percent, 2f) * p2.x;
		float y = Mathf.Pow(1f - percent, 2f) * po.y + 2f * percent * (1f - percent) * p1.y + Mathf.Pow(percent, 2f) * p2.y;
		return new Vector2(x, y);
	}
}
