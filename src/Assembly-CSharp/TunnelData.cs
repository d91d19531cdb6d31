/*
 * Holds the two end points of a tunnel. LatticePoint1 and PointStart read the same field, as do
 * LatticePoint2 and PointEnd; only the Start/End pair can be set.
 */
using System;
using UnityEngine;

[Serializable]
public class TunnelData
{
	public LatticePoint LatticePoint1
	{
		get
		{
			return this._latticePoint1;
		}
	}

	public LatticePoint LatticePoint2
	{
		get
		{
			return this._latticePoint2;
		}
	}

	public LatticePoint PointStart
	{
		get
		{
			return this._latticePoint1;
		}
		set
		{
			this._latticePoint1 = value;
		}
	}

	public LatticePoint PointEnd
	{
		get
		{
			return this._latticePoint2;
		}
		set
		{
			this._latticePoint2 = value;
		}
	}

	public TunnelData Clone()
	{
		// Each end is copied with LatticePoint.Clone, so the copy's points keep only cell and
		// position. A null end point throws here.
		return new TunnelData
		{
			_latticePoint1 = this._latticePoint1.Clone(),
			_latticePoint2 = this._latticePoint2.Clone()
		};
	}

	[SerializeField]
	private LatticePoint _latticePoint1;

	[SerializeField]
	private LatticePoint _latticePoint2;
}
