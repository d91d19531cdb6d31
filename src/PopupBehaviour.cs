using System;

/// The rate or shop invite: opens the popup and tells when it is closed.
public static class PopupBehaviour
{
    public static event EventHandler PopupClosed;

    public static void Popup(bool loveOrShop)
    {
        GlobalSceneUIController ui = GlobalSceneUIController.instance;
        BasePopupUIController popup = loveOrShop ? ui.ReviewPopupUIController : ui.ShopPopupUIController;
        EventHandler onClosed = null;
        onClosed = (sender, args) =>
        {
            popup.OnPopupClosed -= onClosed;
            PopupClosed?.Invoke(popup, args);
        };
        popup.OnPopupClosed += onClosed;
        popup.Open();
    }
}
