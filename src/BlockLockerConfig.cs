/*
 * Holds the rank settings and catalog block reference of a block locker, set in the Unity
 * inspector and serialized with its owner. UnlockAtRank alone can also be changed from code.
 */
using System;
using UnityEngine;

[Serializable]
public class BlockLockerConfig
{
	[SerializeField]
	private int _unlockExtraRanks;
	[SerializeField]
	private int _unlockAtRank;
	[SerializeField]
	protected CatalogBlockUIController _catalogBlock;

	public int UnlockExtraRanks => _unlockExtraRanks;

	public int UnlockAtRank
	{
		get
		{
			return _unlockAtRank;
		}
		set
		{
			_unlockAtRank = value;
		}
	}

	public CatalogBlockUIController CatalogBlock => _catalogBlock;
}
