/*
 * Runs the in-app purchase shop popup. On open it reads the saved purchase flags, fills the price
 * labels from the purchase catalog, and then sets which of the four offer buttons can be clicked
 * and which purchased-marker images are shown. Each buy handler passes a product id to Purchaser,
 * and the restore handler asks Purchaser to restore purchases. Close runs the pending close
 * callback after the base close.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using TMPro;

public class ShopPopupUIController : BasePopupUIController
{
    [Space] [SerializeField] private Button _noAdsPanel, _noAdsHintPanel, _unlockPanel, _noAdsAndUnlockPanel ;
    [SerializeField] private Image _noAdsImage, _noAdsHintNoAdsImage, _noAdsHintHintImage, _unlockImage, _noAdsAndUnlockNoAdsImage, _noAdsAndUnlockHintsImage, _noAdsAndUnlockUnlockImage;
    [SerializeField] private TextMeshProUGUI _noAdsPrice, _noAdsHintPrice, _unlockPrice, _noAdsAndUnlockPrice;
    [Space] [SerializeField] private GameObject _restorePurchasesGameObject;

    /// <summary>
    /// Refreshed from SaveState on every Open, so it shows the saved state rather than any earlier
    /// in-session value.
    /// </summary>
    [NonSerialized] public bool HasBoughtNoAds;
    [NonSerialized] public bool HasBoughtUnlock;

    private Action _onCloseCallBack;

    public override void Open()
    {
        HasBoughtNoAds = SaveState.UserData.HasPurchasedInApp_NoAds;
        HasBoughtUnlock = SaveState.UserData.HasPurchasedInApp_UnlockAll;
        // UpdatePrices must run before InitButtons, because InitButtons overwrites some price
        // labels in two of its four cases.
        UpdatePrices();
        InitButtons();
        base.Open();
    }

    public override void Close()
    {
        base.Close();
        // The callback is cleared after it is invoked, so it fires at most once per assignment.
        _onCloseCallBack?.Invoke();
        _onCloseCallBack = null;
    }

    #region Buttons
    private void InitButtons()
    {
        // Index order matters: 0 no ads, 1 no ads plus hint, 2 unlock, 3 no ads plus unlock, as
        // used by every branch below.
        var panels = new Button[4] { _noAdsPanel, _noAdsHintPanel, _unlockPanel, _noAdsAndUnlockPanel };
        var boughtNoAds = new GameObject[2] { _noAdsImage.gameObject, _noAdsHintNoAdsImage.gameObject };
        // Every marker image, shown only when both purchases are owned.
        var boughtNoAdsAndUnlock = new GameObject[6] { _noAdsImage.gameObject, _noAdsHintNoAdsImage.gameObject, _noAdsAndUnlockNoAdsImage.gameObject, _noAdsAndUnlockUnlockImage.gameObject, _unlockImage.gameObject, _noAdsHintHintImage.gameObject };

        // The two flags give four cases. A button stays clickable only while its offer still holds
        // something not yet owned.
        if (HasBoughtNoAds && !HasBoughtUnlock)
        {
            panels[0].interactable = false;
            panels[1].interactable = false;
            panels[2].interactable = true;
            panels[3].interactable = true;

            foreach (var g in boughtNoAds)
                g.SetActive(true);
        }
        else if (HasBoughtUnlock && !HasBoughtNoAds)
        {
            panels[0].interactable = true;
            panels[1].interactable = true;
            panels[2].interactable = false;
            panels[3].interactable = false;

            // Replaces the unlock price that UpdatePrices wrote into the combined label with the
            // no-ads price, so both labels show the no-ads price.
            _noAdsHintPrice.text = _noAdsPrice.text;
            _noAdsAndUnlockPrice.text = _noAdsPrice.text;
        }
        else if (HasBoughtNoAds && HasBoughtUnlock)
        {
            panels[0].interactable = false;
            panels[1].interactable = false;
            panels[2].interactable = false;
            panels[3].interactable = false;

            foreach (var g in boughtNoAdsAndUnlock)
                g.SetActive(true);
        }
        else
        {
            panels[0].interactable = true;
            panels[1].interactable = true;
            panels[2].interactable = true;
            panels[3].interactable = true;

            _noAdsHintPrice.text = _noAdsPrice.text;
            _noAdsAndUnlockPrice.text = _noAdsPrice.text;
        }
    }
    #endregion

    #region UIActions
    private void UpdatePrices()
    {
        // Labels are filled at once from the current catalog. The asynchronous fetch below only
        // affects later state or closes the popup.
        var catalog = Purchaser.GetCatalog();

        var noAds = catalog.allProducts.Find(p => p.id == Const.NoAds);
        _noAdsPrice.text = noAds.metadata.localizedPriceString;
        _noAdsHintPrice.text = noAds.metadata.localizedPriceString;

        var unlock = catalog.allProducts.Find(p => p.id == Const.UnlockAll);
        _unlockPrice.text = unlock.metadata.localizedPriceString;
        _noAdsAndUnlockPrice.text = unlock.metadata.localizedPriceString;

        // On success it only sets Purchaser.productsLoaded. On failure it shows an error message,
        // closes this popup and reopens the main panel.
        Purchaser.Instance.FetchProductsAsync((isOk) =>
        {
            if (isOk)
            {
                Purchaser.productsLoaded = true;
                return;
            }
            else
            {
                GlobalSceneUIController.instance.MessagePopup.ShowPopup("Error", "Item Cannot Purchase\nplease Login to Purchase item", Const.PopupCloseDelay);
                Close();
                GlobalSceneUIController.instance.MainPageUIController.OpenMainPanel();
            }

        });
    }

    public void OnNoAdsClick()
    {
        Purchaser.Instance.PurchaseProduct(Const.NoAds);
    }

    public void OnUnlockClick()
    {
        Purchaser.Instance.PurchaseProduct(Const.UnlockAll);
    }

    /// <summary>
    /// Buys the same product id as OnNoAdsClick.
    /// </summary>
    public void OnNoAdsAndHintClick()
    {
        Purchaser.Instance.PurchaseProduct(Const.NoAds);
    }

    public void OnNoAdsAndUnlockClick()
    {
        // The combined offer uses an id taken from Purchaser, not from Const.
        Purchaser.Instance.PurchaseProduct(Purchaser.ID_NO_ADS_UNLOCK);
    }

    public void OnRestorePurchasesClick()
    {
        // Restore is requested only on Android and iPhone. On any other platform the click does
        // nothing.
        if (Application.platform == RuntimePlatform.Android)
            Purchaser.Instance.RestorePurchases();
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
            Purchaser.Instance.RestorePurchases();

    }

    #endregion
}
