/*
 * Places an end-point marker on a lattice tile and animates it. Setup positions it, sets the wall
 * light dim when locked or to a fixed brightness when not, and starts a delayed scale-in pop.
 * DoAnimateUnlock later raises the light to that same brightness.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

public class EndPointController : MonoBehaviour
{
	private const float LIGHTONWALL_INTENSITY = 0.6f;

	[SerializeField]
	protected MeshRenderer _mesh01Renderer;

	[SerializeField]
	protected Light _lightOnWall;

	[SerializeField]
	private ParticleSystem _particleSystem;

	[SerializeField]
	private float _minLightIntensity;

	[SerializeField]
	private float _maxLightIntensity;

	[SerializeField]
	private float _lightIntensityAnimationDuration;

	[SerializeField]
	private Ease _lightIntensityAnimationEasing;

	private TileEmitter _baseTile;

	private MaterialPropertyBlock _materialPropertyBlock;

	private Color STORED_FROM_PRESET_unlockedColor;

	public LatticePoint LatticePoint
	{
		get
		{
			// Stays null until Setup assigns the base tile.
			return this._baseTile?.LatticePoint;
		}
	}

	public bool IsLocked { get; private set; }

	private void Awake()
	{
	}

	public void Setup(TileEmitter baseTile, bool isLocked)
	{
		this._baseTile = baseTile;
		this.IsLocked = isLocked;
		base.transform.localPosition = new Vector3(baseTile.LatticePoint.Position.x, baseTile.LatticePoint.Position.y, 0f);
		// The unlocked value matches the target of DoAnimateUnlock, so unlocked markers look the
		// same either way.
		this._lightOnWall.intensity = isLocked ? this._minLightIntensity : LIGHTONWALL_INTENSITY;
		base.StartCoroutine(this.DoAnimatePop(1.8f));
	}

	public IEnumerator DoAnimatePop(float delay = 1.8f)
	{
		// Hidden at zero scale until the pop; with the default delay it stays invisible for 1.8
		// seconds, then grows over 0.4 seconds.
		base.transform.localScale = Vector3.zero;
		yield return new WaitForSeconds(delay);
		yield return base.transform.DOScale(Vector3.one, 0.4f).SetEase(Ease.OutBack).WaitForCompletion();
	}

	public IEnumerator DoWaitAnimationHeroHasReachedEndPoint()
	{
		return null;
	}

	public IEnumerator DoAnimateUnlock(float delay = 0.8f, float duration = 2f)
	{
		// Cleared before the delay, so IsLocked already reads false while the light is still
		// animating.
		this.IsLocked = false;
		yield return new WaitForSeconds(delay);
		yield return DOTween.To(() => this._lightOnWall.intensity, delegate(float x)
		{
			this._lightOnWall.intensity = x;
		}, LIGHTONWALL_INTENSITY, duration).WaitForCompletion();
	}

	public void ApplyRenderingPreset(RenderingPresetSO preset)
	{
	}
}
