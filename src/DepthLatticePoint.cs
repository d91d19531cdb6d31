using UnityEngine;

public struct DepthLatticePoint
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
	public DepthLatticePoint(LatticePoint point, int depth) : this()
	{
		Point = point;
		Depth = depth;
	}
	public Vector2 Position => Point.Position;
	public Vector2Int Cell => Point.Cell;
}
