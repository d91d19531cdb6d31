/*
 * Button component with a TextMeshPro label field, a toggle handler and a state refresh.
 */
using TMPro;
using UnityEngine;

public class AutopilotButtonController : MonoBehaviour
{
	public TextMeshProUGUI _txtAutoPilot;

	private void Start()
	{
	}

	public void ToggleAutoPilot()
	{
	}

	private void UpdateState()
	{
	}
}
