/*
 * Wraps Unity IAP. Start stores the shared instance and registers four non-consumable products.
 * UnityPurchasing then calls OnInitialized, which keeps the controller and extension provider in
 * static fields and reapplies every product that has a receipt. ProcessPurchase applies the bought
 * product the same way, closes the shop, and shows a thank-you popup after a delay. Purchase and
 * restore calls only log until initialization has finished.
 */
using System;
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

	public static bool productsLoaded;

	private void Start()
	{
		Instance = this;
		this.InitializePurchasing();
	}

	public void Initialize()
	{
		if (!this.IsInitialized())
		{
			this.InitializePurchasing();
		}
	}

	private void InitializePurchasing()
	{
		ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
		builder.AddProduct(ID_NO_ADS, ProductType.NonConsumable);
		builder.AddProduct(ID_NO_ADS_UNLOCK, ProductType.NonConsumable);
		builder.AddProduct(ID_NO_ADS_HINT, ProductType.NonConsumable);
		builder.AddProduct(ID_UNLOCK, ProductType.NonConsumable);
		UnityPurchasing.Initialize(this, builder);
	}

	private bool IsInitialized()
	{
		// Both fields are assigned together only in OnInitialized, so this becomes true once
		// initialization has succeeded.
		return m_StoreController != null && m_StoreExtensionProvider != null;
	}

	public void PurchaseProduct(string productId)
	{
		if (!this.IsInitialized())
		{
			Debug.Log("PurchaseProduct: the store is not initialized");
			return;
		}
		m_StoreController.InitiatePurchase(productId);
	}

	public void RestorePurchases()
	{
		if (!this.IsInitialized())
		{
			Debug.Log("RestorePurchases: the store is not initialized");
			return;
		}
		// Restoring goes through the Apple extension, and its callback only logs the success flag.
		m_StoreExtensionProvider.GetExtension<IAppleExtensions>().RestoreTransactions(result => Debug.Log("RestorePurchases: " + result));
	}

	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
		m_StoreController = controller;
		m_StoreExtensionProvider = extensions;
		this.updateIAPInfos();
	}

	private void updateIAPInfos()
	{
		// A receipt marks a product as owned, so entitlements are reapplied every time the store
		// initializes.
		foreach (Product product in m_StoreController.products.allProducts)
		{
			if (product.hasReceipt)
			{
				UpdateUserData(product.definition.id);
			}
		}
	}

	public void OnInitializeFailed(InitializationFailureReason error)
	{
		Debug.Log("OnInitializeFailed: " + error);
	}

	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
	{
		UpdateUserData(args.purchasedProduct.definition.id);
		this.CloseShopAndShowThankYou();
		// Complete tells Unity IAP the purchase is finished, so the same purchase is not delivered
		// again.
		return PurchaseProcessingResult.Complete;
	}

	private static void UpdateUserData(string productId)
	{
		UserData userData = SaveState.UserData;
		// Bundles grant several flags. no_ads_hint grants no-ads and hints, no_ads_unlock grants
		// no-ads and unlock-all, and unlock grants only unlock-all.
		if (productId == ID_NO_ADS || productId == ID_NO_ADS_HINT || productId == ID_NO_ADS_UNLOCK)
		{
			userData.UpdateInAppPurchase_NoAds(true);
		}
		if (productId == ID_NO_ADS_HINT)
		{
			userData.UpdateInAppPurchase_Hints(true);
		}
		if (productId == ID_UNLOCK || productId == ID_NO_ADS_UNLOCK)
		{
			userData.UpdateInAppPurchase_UnlockAll(true);
		}
		// The flags are only ever set to true, so replaying an owned product leaves them unchanged
		// before the data goes back to SaveState.
		SaveState.ForceUserData(userData);
	}

	public void CloseShopAndShowThankYou()
	{
		GlobalSceneUIController.instance.ShopPopupUIController.Close();
		base.StartCoroutine(this.OpenThankYouLater());
	}

	private IEnumerator OpenThankYouLater()
	{
		yield return this.Wait(Const.PopupCloseDelay);
		GlobalSceneUIController.instance.ThankYouPopupUIController.Show();
	}

	public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
	{
		Debug.Log("OnPurchaseFailed: " + product.definition.id + ", " + failureReason);
	}

	public string GetProductPriceString(string productId)
	{
		return m_StoreController.products.WithID(productId).metadata.localizedPriceString;
	}

	public static ProductCollection GetCatalog()
	{
		return m_StoreController.products;
	}

	public void FetchProductsAsync(Action<bool> onFetched)
	{
		this.Initialize();
		// This reports readiness at the moment of the call. A freshly started initialization
		// finishes later, so the result can be false even though initialization will succeed.
		onFetched(this.IsInitialized());
	}
}
