using UnityEngine;

/// The main page: its panel and the player's stars shown on it.
public class MainPageUIController : MonoBehaviour
{
	[SerializeField] private GameObject _mainPanel;

	public MainPageStarsUIController StarsUIComponent;

	public void OpenMainPanel()
	{
		_mainPanel.SetActive(true);
	}
}
