/*
 * Event data whose settable NextAction names what follows a closed interstitial or invite.
 */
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

	public NextActionEnum NextAction
	{
		get;
		set;
	}
}
