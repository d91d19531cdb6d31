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

	public void InvertXYIfRequired()
	{
	}

	public void CenterTheLatticeHorizontally()
	{
		if (_latticePoints.Count <= 0)
			return;

		var minx =
			_latticeEdges
				.Select(e => Mathf.Min(e.LatticePoint1.Position.X, e.LatticePoint2.Position.X))
				.Min();

		var maxx =
			_latticeEdges
				.Select(e => Mathf.Max(e.LatticePoint1.Position.X, e.LatticePoint2.Position.X))
				.Max();
		
		var centerRep =
			(maxx - minx) * 0.5f;
		
		var offset =
			new Vector2(
				-minx - centerRep, 0f);

		_latticePoints.ForEach(e =>
		{
			e.SetPosition(
				e.Position + offset);
		});

		_latticeEdges.ForEach(e =>
		{
			e.LatticePoint1.SetPosition(
				e.LatticePoint1.Position + offset);
		
			e.LatticePoint2.SetPosition(
				e.LatticePoint2.Position + offset);
		});
	}
}
