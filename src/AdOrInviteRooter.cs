/*
 * Keeps PlayerPrefs counters and timestamps that decide whether a rate or purchase invite may be
 * offered. Initialize, called from AdController.Start, records the launch time and seeds missing
 * keys with defaults. ShowRateOrPurchaseInvite reads them back, and SetGameToRated turns invites
 * off.
 */
using System;
using System.Globalization;
using UnityEngine;

public static class AdOrInviteRooter
{
	public static bool InviteIOSShown = false;

	const string PP_KEY_FIRST_LAUNCH_TIME = "first-game-launch-time";
	const string PP_KEY_GAME_RATED = "game-rated";
	const string PP_KEY_LAST_RATE_INVITE_TIME = "last-rate-invite-time";
	const string PP_KEY_RATE_REQUESTS = "rate-requests";
	const string PP_KEY_LAST_PURCHASE_INVITE_TIME = "last-purchase-invite-time";
	const string PP_KEY_PURCHASE_REQUESTS = "purchase-requests";
	const float MIN_DELAY_BETWEEN_INVITES_MINUTES = 30f;
	const float INVITE_MIN_TIME_AFTER_START_IN_MIN = 2f;
	/// <summary>
	/// Indexed by how many requests of that kind were made: the first, second and third request
	/// need more than 7, 14 and 30 hours since the previous invite, and from a count of 3 on, that
	/// kind is never due.
	/// </summary>
	static readonly float[] _rateRequestMinDelayInHours = { 7, 14, 30 };
	static readonly float[] _purchaseRequestMinDelayInHours = { 7, 14, 30 };

	static bool isChecked = false;
	static DateTime firstLaunchTime;
	private static DateTime launchTime;

	public static void Initialize()
	{
		InviteIOSShown = false;

		checkPlayerPrefs();
	}

	public static bool ShowRateOrPurchaseInvite()
	{
		// A rated game never gets an invite.
		if (PlayerPrefs.GetInt(PP_KEY_GAME_RATED, 0) == 1)
		{
			return false;
		}

		int numberOfPurchaseRequests = PlayerPrefs.GetInt(PP_KEY_PURCHASE_REQUESTS, 0);
		int numberOfRateRequests = PlayerPrefs.GetInt(PP_KEY_RATE_REQUESTS, 0);

		// A missing timestamp defaults to 1970, so a first invite is due at once. Stored strings
		// must parse in invariant-culture format, or Parse throws.
		DateTime purchaseInviteTime = DateTime.Parse(
			PlayerPrefs.GetString(PP_KEY_LAST_PURCHASE_INVITE_TIME, new DateTime(1970, 1, 1).ToString(CultureInfo.InvariantCulture)),
			CultureInfo.InvariantCulture.DateTimeFormat);
		DateTime rateInviteTime = DateTime.Parse(
			PlayerPrefs.GetString(PP_KEY_LAST_RATE_INVITE_TIME, new DateTime(1970, 1, 1).ToString(CultureInfo.InvariantCulture)),
			CultureInfo.InvariantCulture.DateTimeFormat);

		// E.g. with 1 purchase request and 10 hours since the last purchase invite, index 1 needs
		// more than 14, so purchase is not due. Either kind being due returns true.
		double purchaseTimeDif = (DateTime.Now - purchaseInviteTime).TotalHours;
		double rateTimeDif = (DateTime.Now - rateInviteTime).TotalHours;

		// don't show a lot of any one kind of banner. purchase is more important
		bool shouldShowPurchase = (numberOfPurchaseRequests < _purchaseRequestMinDelayInHours.Length &&
		                           purchaseTimeDif > _purchaseRequestMinDelayInHours[numberOfPurchaseRequests]);
		bool shouldShowRate = (numberOfRateRequests < _rateRequestMinDelayInHours.Length &&
		                       rateTimeDif > _rateRequestMinDelayInHours[numberOfRateRequests]);

		if (shouldShowPurchase || shouldShowRate)
		{
			return true;
		}

		return false;
	}

	private static void checkPlayerPrefs()
	{
		launchTime = DateTime.Now;

		// track number of rate/purchase requests
		if (!PlayerPrefs.HasKey(PP_KEY_RATE_REQUESTS))
		{
			PlayerPrefs.SetInt(PP_KEY_RATE_REQUESTS, 0);
		}
		if (!PlayerPrefs.HasKey(PP_KEY_PURCHASE_REQUESTS))
		{
			PlayerPrefs.SetInt(PP_KEY_PURCHASE_REQUESTS, 0);
		}

		// store a random hour on the first launch
		if (!PlayerPrefs.HasKey(PP_KEY_FIRST_LAUNCH_TIME))
		{
			// Stores a random hour from 0 to 23 under this key, since the upper bound of the int
			// Range is exclusive.
			int hour = UnityEngine.Random.Range(0, 24);
			PlayerPrefs.SetInt(PP_KEY_FIRST_LAUNCH_TIME, hour);
		}

		// games rated save it
		if (!PlayerPrefs.HasKey(PP_KEY_GAME_RATED))
		{
			PlayerPrefs.SetInt(PP_KEY_GAME_RATED, 0);
		}
	}

	public static void SetGameToRated()
	{
		PlayerPrefs.SetInt(PP_KEY_GAME_RATED, 1);
	}
}
