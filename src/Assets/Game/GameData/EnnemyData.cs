/*
 * Serializable record pairing an EnnemyTypeEnum with a starting lattice point, exposed read-only.
 */
using System;
using UnityEngine;


#pragma warning disable 0649


[Serializable]
public class EnnemyData
{
	[SerializeField]
	private EnnemyTypeEnum _ennemyType;
	[SerializeField]
	private LatticePoint _startPoint;
	public EnnemyTypeEnum EnnemyType => _ennemyType;
	public LatticePoint StartPoint => _startPoint;
}
