using DG.Tweening;
using TMPro;
using UnityEngine;

/// The player's number of stars on the main page.
public class MainPageStarsUIController : MonoBehaviour
{
	private const float FadeDuration = 0.5f;

	public TextMeshProUGUI NbStarText;

	public void FadeStarPos()
	{
		Color color = NbStarText.color;
		color.a = 0f;
		NbStarText.color = color;
		NbStarText.DOFade(1f, FadeDuration);
	}

	public void OnUpdatedNbStar()
	{
		NbStarText.text = SaveState.GameCompletion.NbStar.ToString();
		FadeStarPos();
	}
}
