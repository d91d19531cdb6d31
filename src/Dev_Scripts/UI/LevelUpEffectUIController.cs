/*
 * Runs a star burst each time the object is enabled. The coroutine spawns _nbStars children one
 * after another, each rising, fading in, spinning and fading out. OnDisable destroys every spawned
 * child, so the next enable starts empty.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class LevelUpEffectUIController : MonoBehaviour
{
	[SerializeField]
	private GameObject _starPrefab;

	[SerializeField]
	private Color _startColor;

	[SerializeField]
	private int _nbStars;

	[SerializeField]
	private Vector2 _startPos;

	[SerializeField]
	private Vector2 _spread;

	[SerializeField]
	private float _y;

	[SerializeField]
	private float _duration;

	[SerializeField]
	private float _fadeInDuration;

	[SerializeField]
	private float _fadeOutDuration;

	[SerializeField]
	private float _fadeOutDelay;

	[SerializeField]
	private Ease _ease;

	[SerializeField]
	[Range(0, 1)]
	private float _maxAlpha;

	[SerializeField]
	private float _rotationSpeed;

	[SerializeField]
	private float _waitBetweenPops;

	private void OnEnable()
	{
		StartCoroutine(DoStarsAnimation());
	}

	private IEnumerator DoStarsAnimation()
	{
		for (int i = 0; i < _nbStars; i++)
		{
			// Instantiate lf star
			var currentStar = Instantiate(_starPrefab, transform);

			// Setup image
			var image = currentStar.GetComponent<Image>();
			image.color = _startColor;
			// The sprite depends on whether LevelUpUIController's gauge is enabled at spawn time.
			image.sprite = LevelUpUIController.Instance().Gauge.IsEnabled
				? LevelUpUIController.Instance().MazeChangedStar : LevelUpUIController.Instance().MazeNewStar;

			// Setup pos
			var randomPos   = new Vector3(Random.Range(-_spread.x, _spread.x), Random.Range(0, _startPos.y), 0);
			// With an even count, even indices are mirrored, e.g. 4 stars mirror 0 and 2. With an
			// odd count, indices from half upward are mirrored, e.g. 5 stars give 2.5, so 3 and 4.
			var isMirrored  = _nbStars % 2 == 0 ? i % 2 == 0 : i           >= _nbStars / 2f;
			if (isMirrored) randomPos.x *= -1;

			var rectTransform = currentStar.GetComponent<RectTransform>();
			rectTransform.localScale = Vector3.zero;
			rectTransform.anchoredPosition = randomPos;

			// Start tweens
			var tween = rectTransform.DOAnchorPos(rectTransform.anchoredPosition + new Vector2(0, _y), _duration);
			tween.SetEase(_ease);
			tween.OnStart(() =>
			{
				image.DOFade(_maxAlpha, _fadeInDuration);
				rectTransform.DOScale(Vector3.one, _fadeInDuration);
				// Mirrored stars spin the opposite way to the others.
				rectTransform.DORotate(isMirrored ? new Vector3(0, 0, _rotationSpeed) : new Vector3(0, 0, -_rotationSpeed), _duration);
				DOVirtual.DelayedCall(_fadeOutDelay, () => image.DOFade(0, _fadeOutDuration));
			});

			yield return new WaitForSeconds(_waitBetweenPops);
		}
	}

	private void OnDisable()
	{
		// Clean
		foreach (var child in transform.GetComponentsInChildren<Transform>())
		{
			// GetComponentsInChildren includes this transform itself, so it is skipped to keep the
			// container alive.
			if (!transform.Equals(child))
				Destroy(child.gameObject);
		}
	}
}
