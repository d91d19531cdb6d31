/*
 * Opens the popup and closes it after Const.PopupCloseDelay through a coroutine. ThankYou only
 * sets the private _thankYou flag.
 */
using System.Collections;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ThankYouPopupUIController : BasePopupUIController
{
    private bool _thankYou = false;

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

    public void ThankYou()
    {
        _thankYou = true;
    }

}
