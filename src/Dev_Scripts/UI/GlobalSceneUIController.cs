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

	private void Awake()
	{
	}
}
