/*
 * Event data holding a settable MazeDestination and exposing its NextPoint as reachedPoint.
 */
using System;

public class MazeDestinationEventArgs : EventArgs
{
	public MazeDestination Destination
	{
		get;
		set;
	}

	public LatticePoint reachedPoint
	{
		get
		{
			return this.Destination.NextPoint;
		}
	}
}
