using System;
using UnityEngine;

[Serializable]
public class LatticePoint : IEquatable<LatticePoint>
{
	public Vector2Int Cell
	{
		get
		{
			return this._cell;
		}
	}

	public Vector2 Position
	{
		get
		{
			return this._position;
		}
	}

	public void ApplyOffset(Vector2 offset)
	{
		this._position += offset;
	}

	public void InvertXY()
	{
		Vector2Int cell = this._cell;
		this._cell = new Vector2Int(cell.y, cell.x);
		Vector2 position = this._position;
		this._position = new Vector2(position.y, position.x);
	}

	public void ReplacePositionByMiddlePoint(LatticePoint lp)
	{
		Vector2 position = lp._position;
		Vector2Int cell = lp._cell;
		Vector2 vector = this._position;
		Vector2Int cell2 = this._cell;
		this._position = (position + vector) / 2f;
		this._cell.x = (cell.x + cell2.x) / 2;
		this._cell.y = (cell.y + cell2.y) / 2;
	}

	public LatticePoint Clone()
	{
		return new LatticePoint
		{
			_cell = this._cell,
			_position = this._position
		};
	}

	public bool Equals(LatticePoint other)
	{
		return this._cell == other._cell && this._position == other._position;
	}

	public override int GetHashCode()
	{
		return this._cell.GetHashCode() + this._position.GetHashCode();
	}

	public override string ToString()
	{
		return "(" + this._cell.ToString() + " | " + this._position.ToString() + ")";
	}

	[SerializeField]
	private Vector2Int _cell;

	[SerializeField]
	private Vector2 _position;
}
