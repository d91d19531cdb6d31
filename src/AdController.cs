/*
 * Drives Google Mobile Ads interstitial and rewarded ads from one persistent Unity object, and
 * chooses between an interstitial and a love/shop popup. Awake publishes the instance, adds an
 * AdScheduler and sets a child-directed request configuration. Start picks the ad unit,
 * initializes the SDK and loads a rewarded ad; the SDK completion callback then loads the first
 * interstitial. Each shown ad starts a coroutine that later destroys it and loads a fresh one.
 * Closing an interstitial, a rewarded ad or the popup raises OnInterstitialOrInviteClosed,
 * carrying the next action stored in _interstitialOrInviteClosedNextAction.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;
using System.Collections;

public class AdController : MonoBehaviour
{
	public static AdController Instance;
	public bool InviteIOSShown;

	public event EventHandler<InterstitialOrInviteClosedEventArgs> OnInterstitialOrInviteClosed;
	/// <summary>
	/// Reads .Value of the stored next action, so the caller must set
	/// _interstitialOrInviteClosedNextAction before raising; while it is still null, this throws
	/// InvalidOperationException. The handler is copied to a local first, so an unsubscribe between
	/// the null check and the call cannot leave it null.
	/// </summary>
	private void RaiseOnInterstitialOrInviteClosed()
	{
		EventHandler<InterstitialOrInviteClosedEventArgs> handler = OnInterstitialOrInviteClosed;
		if (handler != null)
		{
			InterstitialOrInviteClosedEventArgs args = new InterstitialOrInviteClosedEventArgs();
			args.NextAction = _interstitialOrInviteClosedNextAction.Value;
			handler(this, args);
		}
	}
	public event EventHandler OnResumeAfterReward;
	private void RaiseOnResumeAfterReward()
	{
		EventHandler handler = OnResumeAfterReward;
		if (handler != null)
		{
			System.EventArgs args = new System.EventArgs();
			handler(this, args);
		}

	}
	public event EventHandler OnRewardFullyWatched;
	private void RaiseOnRewardFullyWatched()
	{
		EventHandler handler = OnRewardFullyWatched;
		if (handler != null)
		{
			System.EventArgs args = new System.EventArgs();
			handler(this, args);
		}
	}

	const bool FAKE_ADS = false;
	/// <summary>
	/// Stays null until a show request, a popup close or a rewarded close sets it, and each of
	/// those sets it just before the closed event is raised. It keeps its last value afterwards.
	/// </summary>
	private InterstitialOrInviteClosedEventArgs.NextActionEnum? _interstitialOrInviteClosedNextAction = null;
	/// <summary>
	/// A new interstitial needs more than 90 s since Start and more than 75 s since the last one;
	/// e.g. an ad opened at 100 s blocks the next until after 175 s.
	/// </summary>
	private const int AD_INTERVAL_SECONDS = 75;
	private const int FIRST_AD_SECONDS = 90;
	private InterstitialAd _interstitial;
	private RewardedAd _rewardedAd;
	private bool _adManagerEnabled;
	private bool _loveNotAskedYet;
	private bool _shopNotAskedYet;
	string _adUnitId;
	/// <summary>
	/// Defaults to DateTime.MinValue, so the interval check passes before any ad has been shown. It
	/// is set both when Show is called and when the ad opens.
	/// </summary>
	private DateTime _lastAdShownTime;
	private DateTime _appStartTime;

	private void Awake()
	{
		Instance = this;

		gameObject.AddComponent<AdScheduler>();

		bool isProduction = ConfigHelper.isProduction();

		RequestConfiguration requestConfiguration = new RequestConfiguration
		{
			TagForChildDirectedTreatment = TagForChildDirectedTreatment.True,
			TestDeviceIds = ConfigHelper.getConfig(isProduction, (x => x.Ad.TestDeviceIds))
		};

		MobileAds.SetRequestConfiguration(requestConfiguration);

		// Ads are enabled by config, or in any case inside the Windows editor. When this is false,
		// neither ad type is requested, so _interstitial and _rewardedAd stay null.
		_adManagerEnabled = ConfigHelper.getConfig(isProduction, (x => x.Ad.AdManagerEnabled == true)) ||
		                    (Application.platform == RuntimePlatform.WindowsEditor);
	}

	void Start()
	{
		DontDestroyOnLoad(gameObject);

		_appStartTime = DateTime.Now;

		// Both keys default to 1, meaning not asked yet; when both read 0,
		// ShowInterstitialOrInvite no longer offers the popup.
		_loveNotAskedYet = PlayerPrefs.GetInt("love", 1) == 1;
		_shopNotAskedYet = PlayerPrefs.GetInt("shop", 1) == 1;

		bool isProduction = ConfigHelper.isProduction();

		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_adUnitId = ConfigHelper.getConfig(isProduction, (x => x.Ad.IosAdUnitId));
		}
		else if (Application.platform == RuntimePlatform.Android)
		{
			_adUnitId = ConfigHelper.getConfig(isProduction, (x => x.Ad.AndroidAdUnitId));
		}
		else
		{
			_adUnitId = "ca-app-pub-3940256099942544/1033173712";
		}

		// _adUnitId must be set before this point, because Initialize's callback and
		// CreateAndLoadRewardedAd build their ads with it.
		Initialize();
		CreateAndLoadRewardedAd();
		AdOrInviteRooter.Initialize();
		RegisterPopupEvent();
	}


	private void OnDestroy()
	{
		// Clean up interstitial and reward ad 
		if (_interstitial != null)
		{
			_interstitial.Destroy();
		}
		if (_rewardedAd != null)
		{
			_rewardedAd.Destroy();
		}
	}

	#region Popup
	public void RegisterPopupEvent()
	{
		// The event is static, so a second call adds a second subscription, and each popup close
		// would then raise the closed event twice.
		PopupBehaviour.PopupClosed += Popup_OnPopupClosed;
	}

	private void Popup_OnPopupClosed(object sender, EventArgs args)
	{
		// Popup closes report InviteClosed, replacing whatever action was passed to
		// ShowInterstitialOrInvite.
		_interstitialOrInviteClosedNextAction = InterstitialOrInviteClosedEventArgs.NextActionEnum.InviteClosed;
		RaiseOnInterstitialOrInviteClosed();
	}
	#endregion

	#region Interstitial/Invite/Reward
	public void Initialize()
	{
		if (ConfigHelper.isAmazon())
		{
			return;
		}

		// The interstitial is first requested in the SDK completion callback, not here.
		MobileAds.Initialize(HandleInitCompleteAction);
	}

	#region Initialize
	private void HandleInitCompleteAction(InitializationStatus initStatus)
	{
		RequestAndLoadInterstitialAd();
	}
	#endregion // Initialize

	#region Interstitial
	private void RequestAndLoadInterstitialAd()
	{
		if (ConfigHelper.isAmazon() || !_adManagerEnabled)
		{
			return;
		}

		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder().Build();
		// Each load creates a new InterstitialAd and wires the handlers to it; the reload
		// coroutine destroys the previous instance before calling this again.
		_interstitial = new InterstitialAd(_adUnitId);

		// Called when an ad request has successfully loaded.
		_interstitial.OnAdLoaded += HandleOnAdLoaded;
		// Called when an ad request failed to load.
		_interstitial.OnAdFailedToLoad += HandleOnAdFailedToLoad;
		// Called when an ad is shown.
		_interstitial.OnAdOpening += HandleOnAdOpened;
		// Called when the ad is closed.
		_interstitial.OnAdClosed += HandleOnAdClosed;
		// Called when the ad click caused the user to leave the application.
		_interstitial.OnAdLeavingApplication += HandleOnAdLeavingApplication;

		_interstitial.LoadAd(request);
	}
	#endregion

	#region Reward Video
	public void CreateAndLoadRewardedAd()
	{
		if (ConfigHelper.isAmazon() || !_adManagerEnabled)
		{
			return;
		}

		AdRequest request = new AdRequest.Builder().Build();

		_rewardedAd = new RewardedAd(_adUnitId);

		// Called when an ad request has successfully loaded.
		_rewardedAd.OnAdLoaded += HandleRewardedAdLoaded;
		// Called when the user should be rewarded for watching a video.
		_rewardedAd.OnUserEarnedReward += HandleUserEarnedReward;
		// Called when the ad is closed.
		_rewardedAd.OnAdClosed += HandleRewardedAdClosed;

		_rewardedAd.LoadAd(request);
	}
	#endregion // Reward Video

	/// <summary>
	/// Returns at once on Android. Otherwise a roll of 0–99 chooses the interstitial when it is 50
	/// or above, when both love and shop were already asked, or when invites are disallowed; e.g. a
	/// roll of 37 with love still unasked shows the popup. If ShowAnInterstitial declines, no ad
	/// appears and no closed event is raised.
	/// </summary>
	public void ShowInterstitialOrInvite(
		InterstitialOrInviteClosedEventArgs.NextActionEnum nextAction,
		bool allowInvites = true)
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			return;
		}

		_interstitialOrInviteClosedNextAction = nextAction;

		// 50% for ad, 50% for invite
		int rnd = UnityEngine.Random.Range(0, 100);
		if ((rnd >= 50) || (_loveNotAskedYet == false && _shopNotAskedYet == false) || !allowInvites)
		{
			// try to show interstitial ad
			while (ShowAnInterstitial() == false)
			{
				break;
			}
		}
		else
		{
			// show rate your love invite ... 
			PopupBehaviour.Popup(loveOrShop:true);
		}
	}

	private bool ShowAnInterstitial()
	{
		DateTime now = DateTime.Now;
		// All five conditions must hold; e.g. with the app started at 0 s and the previous ad at
		// 120 s, a call at 150 s fails, since 150 is not past 195.
		if (_interstitial != null
		    && IsConnectedToInternet()
		    && _interstitial.IsLoaded()
		    && now > _appStartTime.AddSeconds(FIRST_AD_SECONDS)
		    && now > _lastAdShownTime.AddSeconds(AD_INTERVAL_SECONDS))
		{
			_lastAdShownTime = DateTime.Now;
			StartCoroutine(TryReloadInterstitialAdLater());

			_interstitial.Show();

			return true;
		}
		else
		{
			return false;
		}
	}

	/// <summary>
	/// When no rewarded ad is ready, this falls back to ShowInterstitialOrInvite with
	/// ResumeGameAfterReward as the next action.
	/// </summary>
	public void ShowRewardVideo()
	{
		if (ConfigHelper.isAmazon())
		{
			return;
		}

		if (_rewardedAd != null &&
			_rewardedAd.IsLoaded())
		{
			StartCoroutine(TryReloadRewardedAdLater());

			_rewardedAd.Show();
		}
		else
		{
			// add a chance to show an interstitial if all other adds fail.
			ShowInterstitialOrInvite(InterstitialOrInviteClosedEventArgs.NextActionEnum.ResumeGameAfterReward);
		}
	}

	public bool IsRewardAdLoaded()
	{
		// Amazon builds never load ads, so both checks report true there.
		return ConfigHelper.isAmazon() ||
		       (IsConnectedToInternet() && _rewardedAd != null && _rewardedAd.IsLoaded());
	}

	public bool IsInterstitialLoaded()
	{
		return ConfigHelper.isAmazon() ||
		       (IsConnectedToInternet() && _interstitial != null && _interstitial.IsLoaded());
	}

	public bool IsConnectedToInternet()
	{
		// Any other reachability value, including NotReachable, counts as offline.
		return Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork ||
		       Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork;
	}
	#endregion // Interstitial/Invite/Reward

	#region event handlers
	public void HandleOnAdLoaded(object sender, EventArgs args)
	{
		print("HandleAdLoaded event received");
	}

	public void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleFailedToReceiveAd event received with message: "
			  + args.LoadAdError.GetMessage());
	}

	public void HandleOnAdOpened(object sender, EventArgs args)
	{
		print("HandleAdOpened event received");
		// Resets the interval clock a second time, at the moment the ad actually opens.
		_lastAdShownTime = DateTime.Now;
	}

	public void HandleOnAdClosed(object sender, EventArgs args)
	{
		print("HandleAdClosed event received");

		// send an event
		RaiseOnInterstitialOrInviteClosed();
	}

	public void HandleOnAdLeavingApplication(object sender, EventArgs args)
	{
		print("HandleAdLeavingApplication event received");
	}

	public void HandleRewardedAdLoaded(object sender, EventArgs args)
	{
		print("HandleRewardedAdLoaded event received");
	}

	/// <summary>
	/// Sets ResumeGameAfterReward before raising, whether or not the reward was earned.
	/// </summary>
	public void HandleRewardedAdClosed(object sender, EventArgs args)
	{
		// send an event
		_interstitialOrInviteClosedNextAction = InterstitialOrInviteClosedEventArgs.NextActionEnum.ResumeGameAfterReward;
		RaiseOnInterstitialOrInviteClosed();
	}

	public void HandleUserEarnedReward(object sender, Reward args)
	{
		string type = args.Type;
		double amount = args.Amount;
		print("HandleRewardedAdRewarded event received for "
							   + amount.ToString() + " " + type);

		// Reward subscribers hear these in this order: fully watched, then resume.
		RaiseOnRewardFullyWatched();
		RaiseOnResumeAfterReward();
	}
	#endregion // event handlers

	#region coroutines
	/// <summary>
	/// Waits until IsLoaded reports true, then 2 real-time seconds (unaffected by Time.timeScale),
	/// then destroys this ad and requests a new one.
	/// </summary>
	private IEnumerator TryReloadRewardedAdLater()
	{
		yield return new WaitUntil(() => _rewardedAd.IsLoaded());
		yield return new WaitForSecondsRealtime(2f);

		_rewardedAd.Destroy();
		CreateAndLoadRewardedAd();
	}

	/// <summary>
	/// Same sequence as the rewarded reload, started from ShowAnInterstitial before Show is called.
	/// </summary>
	private IEnumerator TryReloadInterstitialAdLater()
	{
		yield return new WaitUntil(() => _interstitial.IsLoaded());
		yield return new WaitForSecondsRealtime(2f);

		_interstitial.Destroy();
		RequestAndLoadInterstitialAd();
	}
	#endregion // coroutines
}
