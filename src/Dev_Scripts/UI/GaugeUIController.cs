/*
 * Drives a fill-image gauge. Setup and SetupDisabled store the value, size and enabled flag, then
 * RefreshView turns them into the image's fillAmount. The tween methods animate the fill, or the
 * whole gauge's scale, on top of that stored state.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class GaugeUIController : MonoBehaviour
{
	public int Value { get; private set; }
	public int Size  { get; private set; }

	public bool IsEnabled { get; private set; }

	[SerializeField]
	private Image _progressImage;

	private void Awake()
	{
	}

	/// <summary>
	///     Setups when disabled
	/// </summary>
	public void SetupDisabled(int gaugeSize)
	{
		// A disabled gauge always fills to 1 in RefreshView, so the 100 stored here is not shown.
		Setup(false, 100, gaugeSize);
	}

	/// <summary>
	///     Setups when enabled
	/// </summary>
	public void Setup(int gaugeValue, int gaugeSize)
	{
		Setup(true, gaugeValue, gaugeSize);
	}

	private void Setup(bool isEnabled, int gaugeValue, int gaugeSize)
	{
		IsEnabled = isEnabled;
		Size      = gaugeSize;
		Value     = gaugeValue;

		RefreshView();
	}

	private void RefreshView()
	{
		var valuef = (float)Value;
		var sizef  = (float)Size;
		// For an enabled gauge sized S, M or L, the fill becomes (next size constant - 1 - Value)
		// over Size. For S and M this happens only while Value is below that constant; otherwise
		// Value over Size is kept.
		switch (Size)
		{
			case MazeSizeInfo.S when IsEnabled && Value < MazeSizeInfo.M:
				valuef = MazeSizeInfo.M - 1 - Value;
				sizef  = MazeSizeInfo.S;
				break;
			case MazeSizeInfo.M when IsEnabled && Value < MazeSizeInfo.L:
				valuef = MazeSizeInfo.L - 1 - Value;
				sizef  = MazeSizeInfo.M;
				break;
			case MazeSizeInfo.L
				when IsEnabled:
				valuef = MazeSizeInfo.XL - 1 - Value;
				sizef  = MazeSizeInfo.L;
				break;
		}

		_progressImage.fillAmount = IsEnabled ?  valuef / sizef : 1;
	}

	/// <summary>
	///     Animate the level up of this gauge
	/// </summary>
	public IEnumerator DoAnimateLevelUp(int nextLevelSize, float duration = 1)
	{
		var from = 0f;
		// Read before SetupDisabled, which overwrites Value, Size and IsEnabled.
		var to   = IsEnabled ? Value / (float)Size : 1;

		SetupDisabled(nextLevelSize);

		var tween = DOTween.To(() => from, val => from = val, to, duration);
		tween.SetDelay(0.3f);
		tween.SetEase(Ease.OutSine);
		tween.OnUpdate(() => _progressImage.fillAmount = from);

		yield return tween.WaitForCompletion();
	}

	/// <summary>
	///     Animate increasing the guague
	/// </summary>
	public void AnimateIncreaseGauge(int offset, float duration = 1)
	{
		// Example: Value 5, Size 10, offset 2 tweens the fill from 0.3 to 0.5. The tween is not
		// returned, so callers cannot wait on it.
		var from = (Value - offset) / (float)Size;
		var to   = Value / (float)Size;

		Debug.Log($"from {from} to {to}");

		var tween = DOTween.To(() => from, val => from = val, to, duration);
		tween.OnUpdate(() => _progressImage.fillAmount = from);
		tween.SetEase(Ease.OutSine);
		tween.SetDelay(0.1f);
	}

	/// <summary>
	///     Animates the scale of the whole gauge
	/// </summary>
	public void AnimateEnabled(bool enabled = true, float duration = 0.3f)
	{
		// Killing running tweens lets a repeated call restart from scale 0 or 1.
		transform.DOKill();
		var from = enabled ? 0f : 1f;
		var to   = enabled ? 1f : 0f;
		transform.localScale = new Vector3(from, from, from);

		transform.DOScale(new Vector3(to, to, to), duration).SetEase(Ease.OutBack);
	}
}
