/*
 * Hides its GameObject on start unless this is a development build.
 */
using UnityEngine;

public class DebugUIController : MonoBehaviour
{
	private void Start()
	{
		if (!Debug.isDebugBuild)
		{
			base.gameObject.SetActive(false);
		}
	}
}
