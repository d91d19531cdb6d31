using UnityEngine;

/// <summary>Tints the scene's objects for the dark mode.</summary>
public class DarkModeController : MonoBehaviour
{
	private readonly MaterialPropertyBlock _propertyBlock = new MaterialPropertyBlock();

	public void SetColorControlPPPID(int propertyID, Color color)
	{
		_propertyBlock.SetColor(propertyID, color);
	}
}
