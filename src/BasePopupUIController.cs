/*
 * Base popup behaviour that animates a subpanel with DOTween. Open activates the object, fades the
 * subpanel in and scales it from 0.8 to full size. Close fades it out, and only when that fade
 * completes does it deactivate the object and raise OnPopupClosed. SetUpdate(true) runs both
 * tweens on unscaled time.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class BasePopupUIController : MonoBehaviour
{
	[SerializeField]
	private Image _backgroundImage;

	[SerializeField]
	private CanvasGroup _closeButtonCanvasGroup;

	[SerializeField]
	private Transform _subpanelTransform;

	[SerializeField]
	private CanvasGroup _subpanelCanvasGroup;

	private bool _isOpen;

	private const float FADE_DURATION = 0.3f;

	public bool IsOpen
	{
		get
		{
			return this._isOpen;
		}
	}

	public event EventHandler OnPopupClosed;

	private void RaiseOnPopupClosed()
	{
		this.OnPopupClosed?.Invoke(this, EventArgs.Empty);
	}

	public virtual void Open()
	{
		this._isOpen = true;
		base.gameObject.SetActive(true);
		// Killing without completing means an unfinished close fade never fires its OnComplete, so
		// it cannot deactivate a popup that has just reopened.
		this._subpanelCanvasGroup.DOKill(false);
		this._subpanelCanvasGroup.alpha = 0f;
		this._subpanelCanvasGroup.DOFade(1f, FADE_DURATION).SetUpdate(true);
		this._closeButtonCanvasGroup.interactable = true;
		this._subpanelTransform.localScale = Vector3.one * 0.8f;
		this._subpanelTransform.DOScale(Vector3.one, FADE_DURATION).SetEase(Ease.OutBack).SetUpdate(true);
	}

	public virtual void Close()
	{
		this._isOpen = false;
		this._closeButtonCanvasGroup.interactable = false;
		this._subpanelCanvasGroup.DOKill(false);
		this._subpanelCanvasGroup.DOFade(0f, FADE_DURATION).SetUpdate(true).OnComplete(delegate
		{
			base.gameObject.SetActive(false);
			this.RaiseOnPopupClosed();
		});
	}
}
