using UnityEngine;

/// A button that stands out while it is toggled.
public class ToggleButtonController : MonoBehaviour
{
	private const float ToggledScale = 1.15f;

	[SerializeField] private ButtonController _toggleButton;

	public ButtonController ToggleButton => _toggleButton;

	public bool IsToggled { get; private set; }

	public void SetToggle(bool isToggled)
	{
		IsToggled = isToggled;
		float scale = isToggled ? ToggledScale : 1f;
		transform.localScale = new Vector3(scale, scale, 1f);
	}
}
