/*
 * Holds scene references to the popup controllers and the main page, and exposes them through a
 * static instance set in Awake. A later Awake replaces the earlier instance.
 */
using UnityEngine;

public class GlobalSceneUIController : MonoBehaviour
{
	public ReviewPopupUIController  ReviewPopupUIController;
	public SettingsPopupUIController SettingsPopupUIController;
	public ShopPopupUIController     ShopPopupUIController;
	public PrivacyPopupUIController  PrivacyPopupUIController;
	public WarningUIController       WarningUIController;
	public ThankYouPopupUIController ThankYouPopupUIController;
	public SpecialOfferPopupUIController SpecialOfferPopupUIController;
	public MessagePopupUIController MessagePopup;
	public MainPageUIController MainPageUIController;

	public static GlobalSceneUIController instance;

	private void Awake()
	{
		instance = this;
	}

	public MainPageStarsUIController GetMainPageStarsUIComponent()
	{
		return MainPageUIController.StarsUIComponent;
	}
}
