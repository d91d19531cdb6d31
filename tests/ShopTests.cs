using System;
using System.IO;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ShopTests : IDisposable
{
    private readonly string _dataPath = Path.Combine(Path.GetTempPath(), "shop-tests-" + Guid.NewGuid().ToString("N"));
    private readonly GlobalSceneUIController _ui;
    private readonly ShopPopupUIController _shop;

    public ShopTests()
    {
        PlayerLoop.Reset(_dataPath);
        GameAssets.Load();
        UnityPurchasing.Reset();
        LoadingScene.Lay();
        Assert.True(PlayerLoop.RunUntil(() => SceneManager.GetActiveScene().name == ChangeSceneNames.Catalog));
        _ui = GlobalSceneLayout.Lay();
        _shop = _ui.ShopPopupUIController;
        PlayerLoop.Step();
    }

    public void Dispose()
    {
        UnityPurchasing.Reset();
        PlayerLoop.Reset(_dataPath);
        if (Directory.Exists(_dataPath))
            Directory.Delete(_dataPath, true);
    }

    /// The banner that the banner manager holds is on screen.
    private static bool BannerShown => SceneObject.Get<GoogleMobileAds.Api.BannerView>(BannerAdsManager.Instance, "_bannerView")?.IsShown == true;

    private T Field<T>(string name) => SceneObject.Get<T>(_shop, name);

    private static void SetBought(bool noAds, bool unlock)
    {
        UserData userData = SaveState.UserData;
        SceneObject.Set(userData, "_hasPurchasedInApp_NoAds", noAds);
        SceneObject.Set(userData, "_hasPurchasedInApp_UnlockAll", unlock);
        SaveState.ForceUserData(userData);
    }

    [Fact]
    public void NoAdsTapped_UnpaidStaysUnbought_PaidBuysAndThanks()
    {
        Assert.True(BannerShown);
        _shop.Open();

        Field<Button>("_noAdsPanel").onClick.Invoke();
        Assert.False(SaveState.UserData.HasPurchasedInApp_NoAds);
        Assert.True(_shop.IsOpen);

        UnityPurchasing.TestPays = true;
        Field<Button>("_noAdsPanel").onClick.Invoke();
        SaveState.LoadFromXML();
        Assert.True(SaveState.UserData.HasPurchasedInApp_NoAds);
        Assert.False(BannerShown);

        PlayerLoop.Run(Const.PopupCloseDelay + 0.5f);
        Assert.False(_shop.IsOpen);
        Assert.True(_ui.ThankYouPopupUIController.IsOpen);
        PlayerLoop.Run(Const.PopupCloseDelay + 1f);
        Assert.False(_ui.ThankYouPopupUIController.IsOpen);
    }

    [Theory]
    [InlineData(false, false)]
    [InlineData(true, false)]
    [InlineData(false, true)]
    [InlineData(true, true)]
    public void InitButtons_ShowWhatWasBought(bool noAds, bool unlock)
    {
        SetBought(noAds, unlock);
        UnityPurchasing.TestPrices[Const.NoAds] = "$1.99";
        UnityPurchasing.TestPrices[Const.UnlockAll] = "$3.99";
        _shop.Open();

        Assert.Equal(!noAds, Field<Button>("_noAdsPanel").interactable);
        Assert.Equal(!noAds, Field<Button>("_noAdsHintPanel").interactable);
        Assert.Equal(!unlock, Field<Button>("_unlockPanel").interactable);
        Assert.Equal(!unlock, Field<Button>("_noAdsAndUnlockPanel").interactable);
        Assert.Equal(noAds, Field<Image>("_noAdsHintNoAdsImage").gameObject.activeSelf);
        Assert.Equal(noAds && unlock, Field<Image>("_unlockImage").gameObject.activeSelf);

        string noAdsPrice = Purchaser.Instance.GetProductPriceString(Const.NoAds);
        string unlockPrice = Purchaser.Instance.GetProductPriceString(Const.UnlockAll);
        Assert.Equal(noAds ? unlockPrice : noAdsPrice, Field<TMPro.TextMeshProUGUI>("_noAdsAndUnlockPrice").text);
    }

    [Fact]
    public void UnlockTapped_PaidBuysUnlockAll()
    {
        UnityPurchasing.TestPays = true;
        _shop.Open();

        _shop.OnUnlockClick();

        SaveState.LoadFromXML();
        Assert.True(SaveState.UserData.HasPurchasedInApp_UnlockAll);
    }

    [Theory]
    [InlineData(RuntimePlatform.Android, true, true)]
    [InlineData(RuntimePlatform.IPhonePlayer, true, true)]
    [InlineData(RuntimePlatform.LinuxPlayer, true, false)]
    public void Restore_GivesBackPaidPurchases(RuntimePlatform platform, bool paid, bool restored)
    {
        UnityPurchasing.TestPays = paid;
        Purchaser.Instance.PurchaseProduct(Const.NoAds);
        SetBought(false, false);
        Application.platform = platform;
        _shop.Open();

        _shop.OnRestorePurchasesClick();

        Assert.Equal(restored, SaveState.UserData.HasPurchasedInApp_NoAds);
    }
}
