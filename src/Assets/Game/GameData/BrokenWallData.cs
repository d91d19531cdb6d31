/*
 * Stores one broken wall as two lattice points plus the size of the dead end it merges, in a
 * serializable form. The byte coordinate properties read a missing point as 0, and each setter
 * swaps in a new point. Equals treats the two points as an unordered pair.
 */
using System;
using UnityEngine;


#pragma warning disable 0649


[Serializable]
public class BrokenWallData
{
	[SerializeField]
	private LatticePoint _latticePoint1;
	[SerializeField]
	private LatticePoint _latticePoint2;
	[SerializeField]
	private int _mergeLength;
	public LatticePoint LatticePoint1 => _latticePoint1;
	public LatticePoint LatticePoint2 => _latticePoint2;

	/// <summary>The point where the wall is broken (the first point).</summary>
	public LatticePoint LatticePoint => _latticePoint1;
	/// <summary>The size of the dead end merged by breaking the wall.</summary>
	public int MergeLength => _mergeLength;

	public byte x1
	{
		get => (byte)(_latticePoint1?.x ?? 0);
		// Each setter builds a new point from the new coordinate and the other current one, so
		// setting x1 on a record with no first point gives (x, 0).
		set => _latticePoint1 = new LatticePoint(value, y1);
	}
	public byte y1
	{
		get => (byte)(_latticePoint1?.y ?? 0);
		set => _latticePoint1 = new LatticePoint(x1, value);
	}
	public byte x2
	{
		get => (byte)(_latticePoint2?.x ?? 0);
		set => _latticePoint2 = new LatticePoint(value, y2);
	}
	public byte y2
	{
		get => (byte)(_latticePoint2?.y ?? 0);
		set => _latticePoint2 = new LatticePoint(x2, value);
	}

	public BrokenWallData()
	{
	}

	/// <summary>
	/// Only the first point is set and the second stays unset; the float length is truncated toward
	/// zero, so 3.9 becomes 3.
	/// </summary>
	public BrokenWallData(LatticePoint latticePoint, float mergeLength)
	{
		_latticePoint1 = latticePoint;
		_mergeLength = (int)mergeLength;
	}

	public bool Equals(BrokenWallData b)
	{
		// The points are matched in either order, so a wall from A to B equals one from B to A.
		return
			(
				_latticePoint1 == b?.LatticePoint1
				&& _latticePoint2 == b?.LatticePoint2
			) || (
				_latticePoint1 == b?.LatticePoint2
				&& _latticePoint2 == b?.LatticePoint1
			);
	}
}
