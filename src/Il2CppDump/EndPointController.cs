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

	private TileController _baseTile;

	private MaterialPropertyBlock _materialPropertyBlock;

	private Color STORED_FROM_PRESET_unlockedColor;

	public LatticePoint LatticePoint
	{
		get
		{
			return null;
		}
	}

	public bool IsLocked { get; private set; }

	private void Awake()
	{
	}

	public void Setup(TileController baseTile, bool isLocked)
	{
	}

	public IEnumerator DoAnimatePop(float delay = 1.8f)
	{
		return null;
	}

	public IEnumerator DoWaitAnimationHeroHasReachedEndPoint()
	{
		return null;
	}

	public IEnumerator DoAnimateUnlock(float delay = 0.8f, float duration = 2f)
	{
		return null;
	}

	public void ApplyRenderingPreset(RenderingPresetSO preset)
	{
	}
}
