using System;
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

	public event EventHandler OnPopupClosed;

	private void RaiseOnPopupClosed()
	{
	}

	public virtual void Open()
	{
	}

	public virtual void Close()
	{
	}
}
