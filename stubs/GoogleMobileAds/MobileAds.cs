// Stand-in for Google Mobile Ads (GoogleMobileAds.Api): no network; ads load at once and a shown ad opens and closes at once.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public partial class InitializationStatus { }

    public static partial class MobileAds
    {
        /// <summary>Calls back at once.</summary>
        public static void Initialize(Action<InitializationStatus> initCompleteAction) =>
            initCompleteAction?.Invoke(new InitializationStatus());

        public static void SetRequestConfiguration(RequestConfiguration configuration) { }
    }

    public enum TagForChildDirectedTreatment { True = 1 }

    public partial class RequestConfiguration
    {
        public TagForChildDirectedTreatment? TagForChildDirectedTreatment { get; set; }
        public List<string> TestDeviceIds { get; set; } = new List<string>();
    }

    public partial class AdRequest
    {
        public partial class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    /// <summary>Never raised here: ads always load.</summary>
    public partial class LoadAdError
    {
        public string GetMessage() => null;
    }

    public partial class AdFailedToLoadEventArgs : EventArgs
    {
        public LoadAdError LoadAdError { get; set; }
    }

    public partial class Reward : EventArgs
    {
        public string Type { get; set; }
        public double Amount { get; set; }
    }

    /// <summary>What the interstitial and the rewarded ad share: each loads at once and must be loaded again once shown.</summary>
    public abstract partial class FullScreenAd
    {
        bool loaded;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;

        protected FullScreenAd(string adUnitId) { }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public bool IsLoaded() => loaded;

        /// <summary>A loaded ad opens, is watched to its end and closes at once.</summary>
        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            Watched();
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void Watched() { }

        public void Destroy() => loaded = false;
    }

    public partial class InterstitialAd : FullScreenAd
    {
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        public InterstitialAd(string adUnitId) : base(adUnitId) { }
    }

    public partial class RewardedAd : FullScreenAd
    {
        public event EventHandler<Reward> OnUserEarnedReward;

        public RewardedAd(string adUnitId) : base(adUnitId) { }

        protected override void Watched() => OnUserEarnedReward?.Invoke(this, new Reward { Type = "Reward", Amount = 1 });
    }

    public partial class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public enum AdPosition { Bottom }

    public partial class BannerView
    {
        bool loaded;

        public BannerView(string adUnitId, AdSize size, AdPosition position) { }

        /// <summary>The banner is on screen: loaded, not destroyed.</summary>
        public bool IsShown => loaded;

        public void LoadAd(AdRequest request) => loaded = true;

        public void Show() { }

        public void Destroy() => loaded = false;
    }
}
