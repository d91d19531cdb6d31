using System;

public class InterstitialOrInviteClosedEventArgs : EventArgs
{
	public enum NextActionEnum
	{
		NextMaze,
		BackToCatalog
	}

	public InterstitialOrInviteClosedEventArgs.NextActionEnum NextAction
	{
		get;
		private set;
	}
}
