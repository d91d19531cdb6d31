using System;

public class MazeDestinationEventArgs : EventArgs
{
	public MazeDestination Destination
	{
		get;
		private set;
	}
}
