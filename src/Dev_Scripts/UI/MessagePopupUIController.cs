using System.Collections;
using TMPro;
using UnityEngine;

/// A popup that shows a title and a message for some seconds.
public class MessagePopupUIController : BasePopupUIController
{
	[SerializeField] private TextMeshProUGUI _titleText;
	[SerializeField] private TextMeshProUGUI _messageText;

	public void ShowPopup(string title, string message, float seconds)
	{
		_titleText.text = title;
		_messageText.text = message;
		Open();
		StopAllCoroutines();
		StartCoroutine(CloseLater(seconds));
	}

	private IEnumerator CloseLater(float seconds)
	{
		yield return this.Wait(seconds);

		Close();
	}
}
