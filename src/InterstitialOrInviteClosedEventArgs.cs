using System;

public class InterstitialOrInviteClosedEventArgs : EventArgs
{
	public enum NextActionEnum
	{
		NextMaze,
		BackToCatalog,
		InviteClosed,
		ResumeGameAfterReward
	}

	public InterstitialOrInviteClosedEventArgs.NextActionEnum NextAction
	{
		get;
		set;
	}
}
