using UnityEngine;
using UnityEngine.UI;

// Lays out the global UI (popups, message popup, main page) as the saved scene holds it.
public static class GlobalSceneLayout
{
    private static readonly string[] ShopBoughtImages =
    {
        "_noAdsImage", "_noAdsHintNoAdsImage", "_noAdsHintHintImage", "_unlockImage",
        "_noAdsAndUnlockNoAdsImage", "_noAdsAndUnlockHintsImage", "_noAdsAndUnlockUnlockImage"
    };

    public static GlobalSceneUIController Lay(Transform parent = null)
    {
        GlobalSceneUIController ui = SceneObject.Lay<GlobalSceneUIController>("GlobalSceneUI", parent);
        ShopPopupUIController shop = ui.ShopPopupUIController;
        foreach (string image in ShopBoughtImages)
            SceneObject.Get<Image>(shop, image).gameObject.SetActive(false);

        SceneObject.Get<Button>(shop, "_noAdsPanel").onClick.AddListener(shop.OnNoAdsClick);
        SceneObject.Get<Button>(shop, "_noAdsHintPanel").onClick.AddListener(shop.OnNoAdsAndHintClick);
        SceneObject.Get<Button>(shop, "_unlockPanel").onClick.AddListener(shop.OnUnlockClick);
        SceneObject.Get<Button>(shop, "_noAdsAndUnlockPanel").onClick.AddListener(shop.OnNoAdsAndUnlockClick);

        BasePopupUIController[] popups =
        {
            ui.ReviewPopupUIController, ui.SettingsPopupUIController, shop, ui.PrivacyPopupUIController,
            ui.ThankYouPopupUIController, ui.SpecialOfferPopupUIController, ui.MessagePopup
        };
        foreach (BasePopupUIController popup in popups)
            popup.gameObject.SetActive(false);
        ui.WarningUIController.gameObject.SetActive(false);
        return ui;
    }
}
