using UnityEngine;

public class MoveQuadraticBezierBehaviour : MoveBaseBehaviour
{
	public override Vector2 GetCalculatedPosition()
	{
		LatticePoint nextPoint = this.Destination.NextPoint;
		Vector2 position = nextPoint.Position;
		Vector2 direction = GameMapHelper.DirectionInMap(this._startPosition, position);
		Vector2 controlPoint = position;
		if (direction == Vector2.left)
		{
			controlPoint = position + Vector2.up * 100f;
		}
		if (direction == Vector2.up)
		{
			controlPoint = position + Vector2.right * 100f;
		}
		if (direction == Vector2.right)
		{
			controlPoint = position + Vector2.down * 100f;
		}
		if (direction == Vector2.down)
		{
			controlPoint = position + Vector2.left * 100f;
		}
		return this.calculateQuadraticBezierPosition(this._startPosition, controlPoint, position, this._moveDeltaTime / base.OneTileMoveDuration);
	}

	private Vector2 calculateQuadraticBezierPosition(Vector2 p0, Vector2 p1, Vector2 p2, float percent)
	{
		float x = Mathf.Pow(1f - percent, 2f) * p0.x + 2f * percent * (1f - percent) * p1.x + Mathf.Pow(percent, 2f) * p2.x;
		float y = Mathf.Pow(1f - percent, 2f) * p0.y + 2f * percent * (1f - percent) * p1.y + Mathf.Pow(percent, 2f) * p2.y;
		return new Vector2(x, y);
	}
}
