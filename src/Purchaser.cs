using System.Collections;
using UnityEngine;
using UnityEngine.Purchasing;

public class Purchaser : MonoBehaviour, IStoreListener
{
	private static IStoreController m_StoreController;

	private static IExtensionProvider m_StoreExtensionProvider;

	public const string ID_NO_ADS = "no_ads";

	public const string ID_NO_ADS_UNLOCK = "no_ads_unlock";

	public const string ID_NO_ADS_HINT = "no_ads_hint";

	public const string ID_UNLOCK = "unlock";

	private static string kProductNameAppleSubscription = "";

	private static string kProductNameGooglePlaySubscription = "";

	public static Purchaser Instance;

	private void Start()
	{
	}

	public void Initialize()
	{
	}

	private void InitializePurchasing()
	{
	}

	private bool IsInitialized()
	{
		return default(bool);
	}

	public void PurchaseProduct(string productId)
	{
	}

	public void RestorePurchases()
	{
	}

	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
	}

	private void updateIAPInfos()
	{
	}

	public void OnInitializeFailed(InitializationFailureReason error)
	{
	}

	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
	{
		return default(PurchaseProcessingResult);
	}

	public void CloseShopAndShowThankYou()
	{
	}

	private IEnumerator OpenThankYouLater()
	{
		return null;
	}

	public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
	{
	}

	public string GetProductPriceString(string productId)
	{
		return default(string);
	}
}
