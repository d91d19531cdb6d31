/*
 * A MonoBehaviour holding a private string key and a Start hook.
 */
using UnityEngine;

public class AutoPilotIntroController : MonoBehaviour
{
	private string key;

	private void Start()
	{
	}
}
