using UnityEngine;
using UnityEngine.UI;

/// A button whose image takes the colours it is given.
public class ButtonController : MonoBehaviour
{
	[SerializeField] private Image _image;

	public ButtonController ImageController => this;

	public void SetColors(Color color)
	{
		_image.color = color;
	}
}
