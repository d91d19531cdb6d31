/*
 * Manages four size buttons (S, M, L, XL) held in fixed order in _levelsRectTrans, where the array
 * index is used as the MazeSizeEnum value. Setup highlights the starting size. OnButtonTap moves
 * the highlight and draw order to an unlocked size, then broadcasts a size-switch request.
 * AnimateRankUp relabels, shakes and recolors every button except the current maze size.
 */
using System;
using System.Linq;
using DG.Tweening;
using TMPro;
using UnityEngine;

public class LevelPanelUIController : MonoBehaviour
{
	[SerializeField]
	private RectTransform _rectTransform;

	[SerializeField]
	private RectTransform _levelS;

	[SerializeField]
	private RectTransform _levelM;

	[SerializeField]
	private RectTransform _levelL;

	[SerializeField]
	private RectTransform _levelXL;

	private RectTransform[] _levelsRectTrans;

	private TextMeshProUGUI[] _levelTxt;

	private int[] _positions;

	private bool opened = true;

	private int currentIndex;

	private int _rank;

	private void Awake()
	{
		// Hold the pos of each level
		_positions = new[] {(int)_levelS.anchoredPosition.y, (int)_levelM.anchoredPosition.y, (int)_levelL.anchoredPosition.y, (int)_levelXL.anchoredPosition.y};

		// Insert the rects in an array
		_levelsRectTrans = new[] {_levelS, _levelM, _levelL, _levelXL};

		// Find the texts
		_levelTxt = new [] {Array.IndexOf(_levelsRectTrans, _levelS), Array.IndexOf(_levelsRectTrans, _levelM), Array.IndexOf(_levelsRectTrans, _levelL), Array.IndexOf(_levelsRectTrans, _levelXL)}
		           .Select(it => _levelsRectTrans[it].GetChild(0).GetComponent<TextMeshProUGUI>()).ToArray();
	}

	/// <summary>
	/// Setup the current level highlighted
	/// </summary>
	public void Setup(MazeSizeEnum size)
	{
		// Any size other than S, M or L maps to the XL button.
		var current = currentIndex = Array.IndexOf(_levelsRectTrans, size == MazeSizeEnum.S
			? _levelS : size == MazeSizeEnum.M
			? _levelM : size == MazeSizeEnum.L
				? _levelL : _levelXL);

		// Heighten the one
		var toggler = _levelsRectTrans[current].GetComponent<ToggleButtonController>();
		toggler.SetToggle(true);
		toggler.ToggleButton.SetColors(ColorsInfo.TakeColor());
	}

	public void Switch(MazeSizeEnum size)
	{
	}

	public bool OnButtonTap(MazeSizeEnum size)
	{
		var index = Array.IndexOf(_levelsRectTrans, size == MazeSizeEnum.S
			? _levelS : size == MazeSizeEnum.M
			? _levelM : size == MazeSizeEnum.L
				? _levelL : _levelXL);

		Debug.Log($"current index {currentIndex} index {index}");

		// Tapping the current size or a size missing from Unlocks changes nothing and returns
		// false.
		if (index == currentIndex || !CurrencyManager.Instance().Unlocks.Contains((MazeSizeEnum)index)) return false;

		// Close current size
		var toggler = _levelsRectTrans[currentIndex].GetComponent<ToggleButtonController>();
		toggler.SetToggle(false);
		toggler.ToggleButton.SetColors(ColorsInfo.EnableColor);

		// Push to the back
		_levelsRectTrans[currentIndex].transform.SetSiblingIndex(0);

		currentIndex = index;

		// Heighten the one
		toggler = _levelsRectTrans[currentIndex].GetComponent<ToggleButtonController>();
		toggler.SetToggle(true);
		toggler.ToggleButton.SetColors(ColorsInfo.TakeColor());
		// The last sibling index draws the new selection on top.
		_levelsRectTrans[currentIndex].transform.SetSiblingIndex(_levelsRectTrans.Length - 1);

		// currentIndex is cast to MazeSizeEnum only when the enum defines that number.
		if (Enum.IsDefined(typeof(MazeSizeEnum), currentIndex))
		{
			PlayerInstance.Instance().SendMessageToAll(new MessageSizeSwitchRequest((MazeSizeEnum)currentIndex));
		}

		return true;
	}

	/// <summary>
	/// Re-applies the highlight to the current button, for example after another script has reset
	/// its colors.
	/// </summary>
	public void HightLight()
	{
		var toggler = _levelsRectTrans[currentIndex].GetComponent<ToggleButtonController>();
		toggler.SetToggle(true);
		toggler.ToggleButton.SetColors(ColorsInfo.TakeColor());
	}

	public void AnimateRankUp()
	{
		for (int i = 0; i < _levelTxt.Length; i++)
		{
			if (i != (int)MazeInfo.CurrentInfo.MazeSizeEnum)
			{
				// The rank drops by 100 for each relabelled button, so later buttons show lower
				// numbers.
				_levelTxt[i].text = $"{_rank -= 100}";

				// The loop variable of a for statement is shared across iterations, so each
				// delayed lambda needs its own copy.
				int levelIndex = i;

				DOVirtual.DelayedCall(0.3f, () =>
				{
					_levelsRectTrans[levelIndex].DOShakeScale(0.7f, new Vector2(0.875f, 0.875f), 1, 1).SetEase(Ease.Linear);

					var back = _levelsRectTrans[levelIndex].GetComponent<ButtonController>();

					// The recolor runs 0.35 s after the shake starts, about halfway through the
					// 0.7 s shake.
					DOVirtual.DelayedCall(0.35f, () =>
					{
						back.ImageController.SetColors(ColorsInfo.Rank);
					});
				});
			}
		}
	}
}
