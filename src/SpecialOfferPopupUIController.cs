/*
 * Opens the popup, then a coroutine closes it after Const.PopupCloseDelay.
 */
using System.Collections;
using UnityEngine;

public class SpecialOfferPopupUIController : BasePopupUIController
{
    public void Show()
    {
        Open();
        StartCoroutine(CloseLater());
    }

    private IEnumerator CloseLater()
    {
        yield return this.Wait(Const.PopupCloseDelay);

        Close();
    }
}
