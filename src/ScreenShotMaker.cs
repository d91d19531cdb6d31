/*
 * A MonoBehaviour whose only member is a per-frame Update hook.
 */
using UnityEngine;

public class ScreenShotMaker : MonoBehaviour
{
	private void Update()
	{
	}
}
