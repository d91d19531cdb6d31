/*
 * Gives other code one static access point for logging unlocks, level ends, app opens, review and
 * shop invites, swipe settings and privacy-policy acceptance.
 */
using UnityEngine;

public class AnalyticsManager : MonoBehaviour
{
	public static AnalyticsManager instance { get; private set; }

	private void Start()
	{
	}

	public void LogUnlock(int rank)
	{
	}

	public void LogEndLevel(MazePackIDEnum mazePackID)
	{
	}

	public void LogAppOpen()
	{
	}

	public void LogReviewInvite()
	{
	}

	public void LogShopInvite()
	{
	}

	public void LogSwipeInfo(bool state)
	{
	}

	public void LogPrivacyPolicyAccept()
	{
	}
}
