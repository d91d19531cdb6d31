/*
 * Stores a cell as a compact byte pair, with conversions to and from Vector2Int for single values
 * and whole lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[Serializable]
public class Vector2Byte
{
	public Vector2Byte()
	{
	}

	public Vector2Byte(byte x, byte y)
	{
		this.x = x;
		this.y = y;
	}

	/// <summary>
	/// Casts keep only the low 8 bits in the default unchecked context: 300 becomes 44 and -1
	/// becomes 255.
	/// </summary>
	public Vector2Byte(Vector2Int v) : this((byte)v.x, (byte)v.y)
	{
	}

	public static implicit operator Vector2Byte(Vector2Int v)
	{
		return new Vector2Byte(v);
	}

	public static List<Vector2Byte> ConvertListVector2IntToByte(List<Vector2Int> vector2Ints)
	{
		return (from c in vector2Ints
		select new Vector2Byte
		{
			x = (byte)c.x,
			y = (byte)c.y
		}).ToList<Vector2Byte>();
	}

	public static List<Vector2Int> ConvertListVector2ByteToInt(List<Vector2Byte> vector2Bytes)
	{
		return (from c in vector2Bytes
		select c.ToVector2Int()).ToList<Vector2Int>();
	}

	public Vector2Int ToVector2Int()
	{
		// The result always lies in 0..255, so a round trip through Vector2Byte is exact only for
		// coordinates in that range.
		return new Vector2Int(this.x, this.y);
	}

	public override bool Equals(object o)
	{
		Vector2Byte vector2Byte = o as Vector2Byte;
		// Two pairs are equal when both bytes match; any non-Vector2Byte, including null, is
		// unequal.
		return vector2Byte != null && vector2Byte.x == this.x && vector2Byte.y == this.y;
	}

	public byte x;

	public byte y;
}
