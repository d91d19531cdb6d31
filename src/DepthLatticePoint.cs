/*
 * Pairs a LatticePoint with an integer depth and forwards the point's Position and Cell.
 */
using UnityEngine;

public class DepthLatticePoint
{
	public LatticePoint Point
	{
		get;
		private set;
	}
	public int Depth
	{
		get;
		private set;
	}
	public DepthLatticePoint(LatticePoint point, int depth)
	{
		Point = point;
		Depth = depth;
	}
	public LatticePoint LatticePoint => Point;
	/// <summary>
	/// Depht reads and writes the same value as Depth.
	/// </summary>
	public int Depht
	{
		get => Depth;
		set => Depth = value;
	}
	public Vector2 Position => Point.Position;
	public Vector2Int Cell => Point.Cell;
}
