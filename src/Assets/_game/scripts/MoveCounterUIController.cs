using System;
using TMPro;
using UnityEngine;

/// <summary>Shows the moves (swipes or tiles) left to play.</summary>
public class MoveCounterUIController : MonoBehaviour
{
	[SerializeField] private TextMeshProUGUI _counterText;

	public int NbMovesLeft { get; private set; }

	public void Setup(int nbMoves)
	{
		NbMovesLeft = nbMoves;
		RefreshView();
	}

	/// <summary>Counts one move played; calls back when the last one is played.</summary>
	public void DecreaseNbTilesPlayedCounter(Action callback)
	{
		if (NbMovesLeft == 0)
			return;
		NbMovesLeft--;
		RefreshView();
		if (NbMovesLeft == 0)
			callback();
	}

	private void RefreshView()
	{
		_counterText.text = NbMovesLeft.ToString();
	}
}
