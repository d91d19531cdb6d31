/*
 * Holds player data: a hint count and three purchase flags. Each UpdateInAppPurchase method
 * rejects only a repeated true, returning false without change. Otherwise it stores the state and
 * returns true. Granting hints or unlock-all adds 25 hints on every change to true. Unlock-all
 * also resets saved launcher progress and the current maze position.
 */
using System;
using UnityEngine;

[Serializable]
public class UserData
{
	public int NbHint
	{
		get
		{
			return this._nbHint;
		}
	}

	public bool HasPurchasedInApp_NoAds
	{
		get
		{
			return this._hasPurchasedInApp_NoAds;
		}
	}

	public bool HasPurchasedInApp_Hints
	{
		get
		{
			return this._hasPurchasedInApp_Hints;
		}
	}

	public bool HasPurchasedInApp_UnlockAll
	{
		get
		{
			return this._hasPurchasedInApp_UnlockAll;
		}
	}

	public bool UpdateInAppPurchase_NoAds(bool state)
	{
		bool result;
		// Example calls: true then true return true then false, while false then false return true
		// both times. Because false always passes, a flag cleared and set again grants its bonus
		// again.
		if (state && this._hasPurchasedInApp_NoAds == state)
		{
			result = false;
		}
		else
		{
			this._hasPurchasedInApp_NoAds = state;
			BannerAdsManager.Instance.RefreshBannerState();
			result = true;
		}
		return result;
	}

	public bool UpdateInAppPurchase_Hints(bool state)
	{
		bool result;
		if (state && this._hasPurchasedInApp_Hints == state)
		{
			result = false;
		}
		else
		{
			this._hasPurchasedInApp_Hints = state;
			if (this._hasPurchasedInApp_Hints)
			{
				this._nbHint += 25;
			}
			result = true;
		}
		return result;
	}

	public bool UpdateInAppPurchase_UnlockAll(bool state)
	{
		bool result;
		if (state && this._hasPurchasedInApp_UnlockAll == state)
		{
			result = false;
		}
		else
		{
			this._hasPurchasedInApp_UnlockAll = state;
			BannerAdsManager.Instance.RefreshBannerState();
			if (this._hasPurchasedInApp_UnlockAll)
			{
				this._nbHint += 25;
				// Replaces every saved launcher completion with
				// SaveState.DefaultValueForNextCompletion and calls Setup(3, 0) on
				// NearUI.Instance._nec. It then moves the current pack to Tutorial, index 0, level
				// 1.
				SaveState.gameLauncherCompletions.Clear();
				SaveState.gameLauncherCompletions.AddRange(SaveState.DefaultValueForNextCompletion);
				NearUI.Instance._nec.Setup(3, 0);
				SaveState.currentMazePack = MazePackIDEnum.Tutorial;
				SaveState.currentMazePackIndex = 0;
				SaveState.currentMazePackLevel = 1;
			}
			result = true;
		}
		return result;
	}

	public void OffsetHint(int offset)
	{
		// The offset may be negative, and nothing stops the count from going below zero.
		this._nbHint += offset;
	}

	public void InitializeForFirstPlay()
	{
		// Adds to the loaded count rather than setting it, so a loaded count of 2 becomes 7.
		this._nbHint += 5;
	}

	public override string ToString()
	{
		return "(Nb Hint(" + this.NbHint.ToString() + ") NoAds(" + this.HasPurchasedInApp_NoAds.ToString() + ") Hints(" + this.HasPurchasedInApp_Hints.ToString() + ") UnlockAll(" + this.HasPurchasedInApp_UnlockAll.ToString() + "))";
	}

	[SerializeField]
	private int _nbHint;

	[SerializeField]
	private bool _hasPurchasedInApp_NoAds;

	[SerializeField]
	private bool _hasPurchasedInApp_Hints;

	[SerializeField]
	private bool _hasPurchasedInApp_UnlockAll;
}
