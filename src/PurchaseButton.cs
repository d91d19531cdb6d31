using UnityEngine;
using UnityEngine.Purchasing;

public class PurchaseButton : MonoBehaviour
{
	public void buyNoAds()
	{
	}
}
