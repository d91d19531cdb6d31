/*
 * Shows the current maze difficulty in this object's TextMeshPro text once GameManager's AttemptNb
 * reads 0.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class MazeIdViewer : MonoBehaviour
{
	void Start()
	{
		StartCoroutine(ShowMazeId());
	}

	private IEnumerator ShowMazeId()
	{
		// Wait for maze generation
		yield return new WaitUntil(() => GameManager.Instance.AttemptNb == 0);


		// The difficulty is placed between fixed markers.
		var text = "?? " + MazeInfo.CurrentInfo.Difficulty + " ??";

		GetComponent<TextMeshProUGUI>().text = text;
	}
}
