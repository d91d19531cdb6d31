/*
 * A lattice point keeps an integer cell and a float world position that start equal. ApplyOffset
 * then moves only the position, while InvertXY and ReplacePositionByMiddlePoint change both.
 * Equals, == and hashing compare cell and position together, so a shifted point no longer equals
 * an unshifted point on the same cell. Implicit conversions build a point from a Vector2Int and
 * read a point back as its Vector2 position.
 */
using System;
using UnityEngine;

[Serializable]
public class LatticePoint : IEquatable<LatticePoint>
{
	public LatticePoint()
	{
	}

	public LatticePoint(int x, int y)
	{
		this._cell = new Vector2Int(x, y);
		// The position starts as the cell coordinates as floats: (3, 4) gives cell (3,4) and
		// position (3.0,4.0).
		this._position = new Vector2((float)x, (float)y);
	}

	public LatticePoint(Vector2Int cell) : this(cell.x, cell.y)
	{
	}

	/// <summary>The world distance between two neighbour points.</summary>
	public const float IntertileDistance = 10f;

	/// <summary>The tile standing on the point.</summary>
	public TileEmitter tile;

	/// <summary>Another point standing on the same place, if any.</summary>
	public LatticePoint ExtraPoint;

	public LatticePointStateEnum CurrentState { get; set; }

	public OccupancyStatusEnum OccupancyStatus { get; set; }

	public Vector2Int Vector2Int
	{
		get
		{
			return this._cell;
		}
	}

	/// <summary>The cell mirrored across the diagonal (x and y swapped).</summary>
	public Vector2Int DiagVector2Int
	{
		get
		{
			return new Vector2Int(this._cell.y, this._cell.x);
		}
	}

	public int x
	{
		get
		{
			return this._cell.x;
		}
	}

	public int y
	{
		get
		{
			return this._cell.y;
		}
	}

	/// <summary>The grid index i of the point at (10 * i, 10 * j).</summary>
	public int coordinateX
	{
		get
		{
			// Integer division truncates toward zero, so cell x 25 gives 2 and cell x -15 gives
			// -1.
			return this._cell.x / (int)IntertileDistance;
		}
	}

	/// <summary>The grid index j of the point at (10 * i, 10 * j).</summary>
	public int coordinateY
	{
		get
		{
			return this._cell.y / (int)IntertileDistance;
		}
	}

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
		// Moves only the world position; the cell is kept.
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
		// The position becomes the exact average, but the cell uses integer division, which
		// truncates toward zero. Cells (0,0) and (3,5) give cell (1,2), while positions (0,0) and
		// (3,5) give (1.5,2.5). The point lp is not changed.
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
		// Copies only the cell and position; tile, ExtraPoint, CurrentState and OccupancyStatus
		// are left at their defaults in the copy.
		return new LatticePoint
		{
			_cell = this._cell,
			_position = this._position
		};
	}

	public bool Equals(LatticePoint other)
	{
		// Ignores tile, ExtraPoint and both state properties.
		return this._cell == other._cell && this._position == other._position;
	}

	public override bool Equals(object obj)
	{
		LatticePoint latticePoint = obj as LatticePoint;
		return latticePoint != null && this.Equals(latticePoint);
	}

	public static bool operator ==(LatticePoint a, LatticePoint b)
	{
		// Two nulls are equal and a single null is unequal; otherwise the operator uses value
		// equality through Equals.
		if ((object)a == null || (object)b == null)
		{
			return (object)a == (object)b;
		}
		return a.Equals(b);
	}

	public static bool operator !=(LatticePoint a, LatticePoint b)
	{
		return !(a == b);
	}

	public static implicit operator LatticePoint(Vector2Int cell)
	{
		return new LatticePoint(cell);
	}

	public static implicit operator Vector2(LatticePoint latticePoint)
	{
		// Yields the possibly offset position, not the cell.
		return latticePoint._position;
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
