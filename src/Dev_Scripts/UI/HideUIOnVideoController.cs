/*
 * Always deactivates its GameObject at start, whatever the platform.
 */
using UnityEngine;


public class HideUIOnVideoController : MonoBehaviour
{
	private void Start()
	{
			gameObject.SetActive(false);
	}
}
