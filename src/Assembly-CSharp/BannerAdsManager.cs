using GoogleMobileAds.Api;
using UnityEngine;

/// Shows the banner at the bottom of the screen unless the player bought no-ads or unlock-all.
public class BannerAdsManager : MonoBehaviour
{
    private const string BannerAdUnitId = "ca-app-pub-3940256099942544/6300978111";

    public static BannerAdsManager Instance { get; private set; }

    private BannerView _bannerView;

    private void Awake()
    {
        Instance = this;
    }

    public void RefreshBannerState()
    {
        UserData userData = SaveState.UserData;
        if (userData.HasPurchasedInApp_NoAds || userData.HasPurchasedInApp_UnlockAll)
        {
            _bannerView?.Destroy();
            _bannerView = null;
            return;
        }
        if (_bannerView == null)
        {
            _bannerView = new BannerView(BannerAdUnitId, AdSize.Banner, AdPosition.Bottom);
            _bannerView.LoadAd(new AdRequest.Builder().Build());
        }
        _bannerView.Show();
    }

    private void OnDestroy()
    {
        _bannerView?.Destroy();
    }
}
