using UnityEngine;
using UnityEngine.UI;

/// <summary>The pause popup: resume, restart, settings and back to the menu.</summary>
public class PausePopupUIController : BasePopupUIController
{
	[SerializeField] private Button _resumeButton;
	[SerializeField] private GameObject _settingsPanel;

	public override void Open()
	{
		base.Open();
		ShowSettings(false);
	}

	public void DisableResumeButton()
	{
		_resumeButton.interactable = false;
	}

	public void EnableResumeButton()
	{
		_resumeButton.interactable = true;
	}

	public void ShowSettings(bool show)
	{
		_settingsPanel.SetActive(show);
	}
}
