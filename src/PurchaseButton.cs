/*
 * UI handler that asks the shared Purchaser to buy the no_ads product.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class PurchaseButton : MonoBehaviour
{
	public void buyNoAds()
	{
		Purchaser.Instance.PurchaseProduct(Purchaser.ID_NO_ADS);
	}
}
