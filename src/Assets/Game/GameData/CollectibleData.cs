/*
 * Serializable record of a collectible's type and starting lattice point, with a copy method.
 */
using System;
using UnityEngine;


#pragma warning disable 0649


[Serializable]
public class CollectibleData
{
	[SerializeField]
	private CollectibleTypeEnum _collectibleType;
	[SerializeField]
	private LatticePoint _startPoint;
	public CollectibleTypeEnum CollectibleType => _collectibleType;
	public LatticePoint StartPoint => _startPoint;

	public CollectibleData Clone()
	{
		// The point is copied through its own Clone, and a null point stays null.
		return new CollectibleData()
		{
			_collectibleType = _collectibleType,
			_startPoint = _startPoint?.Clone()
		};
	}
}
