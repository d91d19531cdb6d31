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
	public LatticePoint LatticePoint1 => _latticePoint1;
	public LatticePoint LatticePoint2 => _latticePoint2;

	public bool Equals(BrokenWallData b)
	{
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
