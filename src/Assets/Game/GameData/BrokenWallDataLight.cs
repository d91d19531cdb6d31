/*
 * Reduces broken-wall records to the pair of cells they join, for a lighter serialized copy of the
 * list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


#pragma warning disable 0649


[Serializable]
public class BrokenWallDataLight
{
	[SerializeField]
	private Vector2Byte _cell1;
	[SerializeField]
	private Vector2Byte _cell2;
	public Vector2Byte Cell1 => _cell1;
	public Vector2Byte Cell2 => _cell2;

	public static List<BrokenWallDataLight> ConvertBrokenWallList(List<BrokenWallData> bwDatas)
	{
		// Null or empty input gives null, not an empty list, and a missing second point becomes a
		// null second cell.
		if (bwDatas == null || bwDatas.Count <= 0)
			return null;

		return bwDatas
			.Select(x =>
				new BrokenWallDataLight()
				{
					_cell1 = x.LatticePoint1.Cell,
					_cell2 = x.LatticePoint2 != null ? x.LatticePoint2.Cell : null
				})
			.ToList();
	}
}
