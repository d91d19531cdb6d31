using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;
using NextAction = InterstitialOrInviteClosedEventArgs.NextActionEnum;

public class AdsTests : IDisposable
{
    private readonly string _dataPath = Path.Combine(Path.GetTempPath(), "ads-tests-" + Guid.NewGuid().ToString("N"));
    private readonly AdController _ads;
    private NextAction? _closed;

    public AdsTests()
    {
        PlayerLoop.Reset(_dataPath);
        GameAssets.Load();
        UnityPurchasing.Reset();
        _ads = new GameObject("Managers").AddComponent<AdController>();
        PlayerLoop.Step();
        _ads.OnInterstitialOrInviteClosed += (sender, args) => _closed = args.NextAction;
    }

    public void Dispose()
    {
        PlayerLoop.Reset(_dataPath);
        if (Directory.Exists(_dataPath))
            Directory.Delete(_dataPath, true);
    }

    private void StartedSecondsAgo(int seconds)
    {
        SceneObject.Set(_ads, "_appStartTime", DateTime.Now.AddSeconds(-seconds));
    }

    [Fact]
    public void RewardedVideoWatched_RaisesRewardAndResume()
    {
        int rewarded = 0, resumed = 0;
        _ads.OnRewardFullyWatched += (sender, args) => rewarded++;
        _ads.OnResumeAfterReward += (sender, args) => resumed++;

        Assert.True(_ads.IsRewardAdLoaded());
        _ads.ShowRewardVideo();

        Assert.Equal(1, rewarded);
        Assert.Equal(1, resumed);
        Assert.Equal(NextAction.ResumeGameAfterReward, _closed);
    }

    [Fact]
    public void Interstitial_NotBeforeFirstAdSeconds()
    {
        StartedSecondsAgo(80);
        _ads.ShowInterstitialOrInvite(NextAction.NextMaze, allowInvites: false);
        Assert.Null(_closed);

        StartedSecondsAgo(91);
        _ads.ShowInterstitialOrInvite(NextAction.BackToCatalog, allowInvites: false);
        Assert.Equal(NextAction.BackToCatalog, _closed);
        Assert.False(_ads.IsInterstitialLoaded());
    }

    [Fact]
    public void Android_ShowsNothing()
    {
        Application.platform = RuntimePlatform.Android;
        StartedSecondsAgo(91);
        _ads.ShowInterstitialOrInvite(NextAction.NextMaze, allowInvites: false);
        Assert.Null(_closed);
        Assert.True(_ads.IsInterstitialLoaded());
    }

    [Theory]
    [InlineData(0, 0, 6, 8, true)]
    [InlineData(0, 0, 8, 6, true)]
    [InlineData(0, 0, 6, 6, false)]
    [InlineData(3, 3, 1000, 1000, false)]
    public void InviteDue_FromKeptDatesAndCounts(int rateRequests, int purchaseRequests, int rateHoursAgo, int purchaseHoursAgo, bool due)
    {
        PlayerPrefs.SetInt("rate-requests", rateRequests);
        PlayerPrefs.SetInt("purchase-requests", purchaseRequests);
        PlayerPrefs.SetString("last-rate-invite-time", DateTime.Now.AddHours(-rateHoursAgo).ToString(CultureInfo.InvariantCulture));
        PlayerPrefs.SetString("last-purchase-invite-time", DateTime.Now.AddHours(-purchaseHoursAgo).ToString(CultureInfo.InvariantCulture));
        Assert.Equal(due, AdOrInviteRooter.ShowRateOrPurchaseInvite());
    }

    [Fact]
    public void InvitePopup_RatedStopsInvites()
    {
        Assert.True(AdOrInviteRooter.ShowRateOrPurchaseInvite());
        GlobalSceneUIController ui = GlobalSceneLayout.Lay();

        PopupBehaviour.Popup(loveOrShop: true);
        Assert.True(ui.ReviewPopupUIController.IsOpen);
        ui.ReviewPopupUIController.OnRateClick();
        PlayerLoop.Run(1f);

        Assert.False(ui.ReviewPopupUIController.IsOpen);
        Assert.Equal(NextAction.InviteClosed, _closed);
        Assert.False(AdOrInviteRooter.ShowRateOrPurchaseInvite());
    }
}
