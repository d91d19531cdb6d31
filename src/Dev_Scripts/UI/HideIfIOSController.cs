/*
 * Deactivates its GameObject at start when running on iPhone.
 */
using UnityEngine;

public class HideIfIOSController : MonoBehaviour
{
	private void Start()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			gameObject.SetActive(false);
		}
	}
}
