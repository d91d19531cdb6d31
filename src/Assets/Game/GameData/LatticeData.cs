/*
 * Keeps a maze lattice in two forms. One is the serialized lists of points and edges, with the
 * lattice type and size. The other is a runtime map from each point to its four open or closed
 * ways, plus start and end points. The size constructor fills the map, OpenWay carves passages in
 * it, and the bounds and center come from its keys, while horizontal centering shifts only the
 * serialized points and edges.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


#pragma warning disable 0649


[Serializable]
public class LatticeData
{
	[SerializeField]
	private LatticeTypeEnum _latticeType;
	[SerializeField]
	private int _width;
	[SerializeField]
	private int _height;
	[SerializeField]
	private List<LatticePoint> _latticePoints;
	[SerializeField]
	private List<LatticeEdge> _latticeEdges;
	public LatticeTypeEnum LatticeType => _latticeType;
	public int Width => _width;
	public int Height => _height;
	public List<LatticePoint> LatticePoints => _latticePoints;
	public List<LatticeEdge> LatticeEdges => _latticeEdges;
	public int width => _width;
	public int height => _height;
	/// <summary>For each point, its four ways W, N, E, S (true = open); y grows down.</summary>
	public Dictionary<LatticePoint, bool[]> walls = new Dictionary<LatticePoint, bool[]>();
	public LatticePoint start;
	public LatticePoint end;

	public LatticeData()
	{
	}

	/// <summary>A lattice of points at (10 * i, 10 * j), every way closed.</summary>
	public LatticeData(int width, int height)
	{
		_width = width;
		_height = height;
		// Points step by 10 on each axis, so a 3 by 2 lattice has x in 0, 10, 20 and y in 0, 10.
		for (int i = 0; i < width; i++)
			for (int j = 0; j < height; j++)
				walls.Add(new LatticePoint(10 * i, 10 * j), new bool[4]);
	}

	/// <summary>Opens the way between two neighbour points, on both sides.</summary>
	public void OpenWay(LatticePoint a, LatticePoint b)
	{
		// The side of a that faces b is east 2 if b lies right, west 0 if left, otherwise south 3
		// if b's y is larger, else north 1. Equal points therefore count as north. The opposite
		// side, (side + 2) % 4, opens on b, and both points must be keys of walls.
		int side = b.x > a.x ? 2 : b.x < a.x ? 0 : b.y > a.y ? 3 : 1;
		walls[a][side] = true;
		walls[b][(side + 2) % 4] = true;
	}

	public Vector2Int GetMinBound()
	{
		// The x and y minima are taken separately, so the corner need not be a real point, and an
		// empty map makes Min throw.
		return new Vector2Int(walls.Keys.Min(p => p.x), walls.Keys.Min(p => p.y));
	}

	public Vector2Int GetMaxBound()
	{
		return new Vector2Int(walls.Keys.Max(p => p.x), walls.Keys.Max(p => p.y));
	}

	/// <summary>
	/// Integer division truncates: bounds (0, 0) and (25, 15) give a center of (12, 7).
	/// </summary>
	public Vector2Int GetCenter => (GetMinBound() + GetMaxBound()) / 2;

	public void InvertXYIfRequired()
	{
	}

	public void CenterTheLatticeHorizontally()
	{
		// Nothing moves unless both lists have entries.
		if ((_latticePoints?.Count ?? 0) <= 0 || (_latticeEdges?.Count ?? 0) <= 0)
			return;

		var minx =
			_latticeEdges
				.Select(e => Mathf.Min(e.Position1.x, e.Position2.x))
				.Min();

		var maxx =
			_latticeEdges
				.Select(e => Mathf.Max(e.Position1.x, e.Position2.x))
				.Max();
		
		var centerRep =
			(maxx - minx) * 0.5f;
		
		// The shift is -(minx + maxx) / 2 on x only, with bounds taken from edges alone; edges
		// spanning x 0 to 40 shift by -20 to span -20 to 20, and every point moves by the same
		// amount.
		var offset =
			new Vector2(
				-minx - centerRep, 0f);

		_latticePoints.ForEach(e =>
		{
			e.ApplyOffset(
				offset);
		});

		_latticeEdges.ForEach(e =>
		{
			e.ApplyOffset(
				offset);
		});
	}
}
