/*
 * Stores a link between two grid cells, each end also carrying a world position that ApplyOffset
 * can shift and InvertXY can mirror. GetNeighbourOf and IsNeighbourOf match by cell. Equality and
 * hashing cover both positions and both cells but leave out the orientation, so two edges that
 * differ only in orientation count as the same edge.
 */
using System;
using UnityEngine;

[Serializable]
public class LatticeEdge : IEquatable<LatticeEdge>
{
	public LatticeEdge()
	{
	}

	/// <summary>The edge from a point to a cell; orientation -1 or 90 as the maze explorer gives it.</summary>
	public LatticeEdge(LatticePoint latticePoint1, Vector2Int cell2, int orientation)
	{
		this._position1 = latticePoint1.Position;
		this._cell1 = latticePoint1.Cell;
		// The second end's position is the cell's integer coordinates as floats with no offset,
		// while the first end copies the point's position, which may already be offset.
		this._position2 = cell2;
		this._cell2 = cell2;
		this._orientation = orientation;
	}

	public int Orientation
	{
		get
		{
			return this._orientation;
		}
	}

	public Vector2 Position1
	{
		get
		{
			return this._position1;
		}
	}

	public Vector2 Position2
	{
		get
		{
			return this._position2;
		}
	}

	public Vector2Int Cell1
	{
		get
		{
			return this._cell1;
		}
	}

	public Vector2Int Cell2
	{
		get
		{
			return this._cell2;
		}
	}

	public void ApplyOffset(Vector2 offset)
	{
		// Only the world positions move; the cells stay as they were, so neighbour lookups by cell
		// keep working after a shift.
		this._position1 += offset;
		this._position2 += offset;
	}

	public void InvertXY()
	{
		// Mirrors the edge across the diagonal by swapping x and y in both positions and both
		// cells; the orientation is left unchanged.
		Vector2 position = this._position1;
		this._position1 = new Vector2(position.y, position.x);
		position = this._position2;
		this._position2 = new Vector2(position.y, position.x);
		Vector2Int cell = this._cell1;
		this._cell1 = new Vector2Int(cell.y, cell.x);
		cell = this._cell2;
		this._cell2 = new Vector2Int(cell.y, cell.x);
	}

	public bool Equals(LatticeEdge other)
	{
		return this._position1 == other._position1 && this._position2 == other._position2 && this._cell1 == other._cell1 && this._cell2 == other._cell2;
	}

	public override int GetHashCode()
	{
		// Sums the four parts' hashes, which stays consistent with Equals because orientation is
		// left out of both.
		return this._position1.GetHashCode() + this._position2.GetHashCode() + this._cell1.GetHashCode() + this._cell2.GetHashCode();
	}

	public Vector2Int? GetNeighbourOf(Vector2Int cell)
	{
		// Returns the other end, or null if the cell is not an end. For an edge (2,3)-(2,4),
		// asking for (2,4) gives (2,3) and asking for (5,5) gives null. Cell1 is checked first, so
		// an edge whose two cells are equal returns that same cell.
		if (cell == this._cell1)
		{
			return new Vector2Int?(this._cell2);
		}
		if (cell == this._cell2)
		{
			return new Vector2Int?(this._cell1);
		}
		return null;
	}

	public bool IsNeighbourOf(Vector2Int cell)
	{
		return cell == this._cell1 || cell == this._cell2;
	}

	[SerializeField]
	private Vector2 _position1;

	[SerializeField]
	private Vector2 _position2;

	[SerializeField]
	private Vector2Int _cell1;

	[SerializeField]
	private Vector2Int _cell2;

	[SerializeField]
	private int _orientation;
}
