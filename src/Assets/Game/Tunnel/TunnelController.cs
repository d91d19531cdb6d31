/*
 * Shows a tunnel between an entrance and an exit lattice point as three stacked meshes, and sends
 * the hero from the entrance to the exit. The two-point Setup places the object at the entrance,
 * shows both tiles and passes the entrance tile to the one-tile Setup, which builds scaled mesh
 * copies and starts the pop animation. That animation pulses the first mesh's glow while the
 * entrance point's state is Next, then shrinks the meshes and fades them. AnimateHide runs a
 * shorter shrink and fade. _exitPoint is set only by the two-point Setup, and both hero-moving
 * methods read it.
 */
using DG.Tweening;
using UnityEngine;
using System.Collections;

public class TunnelController : MonoBehaviour
{
	[SerializeField]
	private MeshRenderer _meshRenderer01;
	[SerializeField]
	private MeshRenderer _meshRenderer02;
	[SerializeField]
	private MeshRenderer _meshRenderer03;
	
	/// <summary>
	/// The lattice point of this tile is the entrance, read by LatticePoint and by the animation
	/// loop, and it stays null until Setup assigns it.
	/// </summary>
	private TileEmitter _baseTile;
	private Transform _mainTransform;
	private LatticePoint _exitPoint;
	public LatticePoint LatticePoint => _baseTile?.LatticePoint;
	
	void Awake()
	{
		_mainTransform = transform;
	}
	
	public void Setup(TileEmitter tile)
	{
		_baseTile = tile;
		// The view is built before the animation starts because the coroutine reads the meshes and
		// emission colours that RefreshView has just assigned.
		RefreshView();
		AnimatePop();
	}
	
	public void Setup(LatticePoint entrance, LatticePoint exit)
	{
		_exitPoint = exit;
		// Activation comes before positioning: on an object that was never active, SetActive(true)
		// runs Awake, which sets the _mainTransform used on the next line.
		gameObject.SetActive(true);
		_mainTransform.localPosition = new Vector3(entrance.Position.x, entrance.Position.y, 0f);
		entrance.tile.Show();
		exit.tile.Show();
		Setup(entrance.tile);
	}
	
	public void Hide()
	{
		gameObject.SetActive(false);
	}
	
	public LatticePoint GetEntrancePoint()
	{
		return LatticePoint;
	}
	
	/// <summary>The hero has reached the entrance: the tunnel carries it to the exit.</summary>
	public void ActivateTunnel()
	{
		// The hero is looked up in the scene on every call, and if none is found the call throws.
		FindObjectOfType<CharacterHeroController>().Teleport(_exitPoint);
	}
	
	/// <summary>The hero pushes from the entrance: the tunnel carries it to the exit, from where it goes on at that angle.</summary>
	public void MoveHeroFromEntranceTunnel(float angle)
	{
		CharacterHeroController hero = FindObjectOfType<CharacterHeroController>();
		hero.Teleport(_exitPoint);
		// The hero is teleported first, so its move starts from the exit.
		hero.MoveHero(angle);
	}
	
	void RefreshView()
	{
		var viz = ThemeManager.I.CurrentTheme.PathTheme.Visuals;
		
		_meshRenderer01.material = viz.BackgroundMaterial;
		_meshRenderer02.material = viz.BackgroundMaterial;
		_meshRenderer03.material = viz.BackgroundMaterial;
		
		// Reading .material gives each renderer its own material instance, so the three alpha
		// values stay separate and the theme material is left unchanged.
		_meshRenderer01.material.SetFloat("_Alpha", 0.6f);
		_meshRenderer02.material.SetFloat("_Alpha", 0.5f);
		_meshRenderer03.material.SetFloat("_Alpha", 0.4f);
		
		// The theme meshes are instantiated so that the vertex scaling below changes copies, not
		// the theme's assets.
		var mesh01 = Instantiate(viz.TunnelMesh01);
		var mesh02 = Instantiate(viz.TunnelMesh02);
		var mesh03 = Instantiate(viz.TunnelMesh03);
		
		var mesh01Vertices = mesh01.vertices;
		var mesh02Vertices = mesh02.vertices;
		var mesh03Vertices = mesh03.vertices;
		
		// Each vertex is scaled by the spacing between tiles, so a vertex at (0.5, 0) moves to
		// (0.5 * IntertileDistance, 0).
		for (int i = 0; i < mesh01Vertices.Length; i++)
			mesh01Vertices[i] *= LatticePoint.IntertileDistance;
		
		for (int i = 0; i < mesh02Vertices.Length; i++)
			mesh02Vertices[i] *= LatticePoint.IntertileDistance;
		
		for (int i = 0; i < mesh03Vertices.Length; i++)
			mesh03Vertices[i] *= LatticePoint.IntertileDistance;
		
		mesh01.vertices = mesh01Vertices;
		mesh02.vertices = mesh02Vertices;
		mesh03.vertices = mesh03Vertices;
		
		mesh01.RecalculateNormals();
		mesh02.RecalculateNormals();
		mesh03.RecalculateNormals();
		
		_meshRenderer01.GetComponent<MeshFilter>().sharedMesh = mesh01;
		_meshRenderer02.GetComponent<MeshFilter>().sharedMesh = mesh02;
		_meshRenderer03.GetComponent<MeshFilter>().sharedMesh = mesh03;
	}
	
	public void AnimatePop(float delay = 1.6f)
	{
		StartCoroutine(
			DoStartLoopShrinkAnimation(delay));
	}
	
	/// <summary>
	/// The loop body always runs at least once. Each pass dims the first mesh's emission and brings
	/// it back, which takes 2 * intensityDuration, or 4 s by default, and then checks whether the
	/// entrance point is still in the Next state. LatticePoint reads through _baseTile, so Setup
	/// must have run first.
	/// </summary>
	IEnumerator DoStartLoopShrinkAnimation(
		float delay,
		float intensityDuration = 2f,
		float scaleDuration = 3.6f,
		float alpha1 = 0.6f,
		float alpha2 = 0.5f,
		float alpha3 = 0.4f)
	{
		var mesh01 = _meshRenderer01.GetComponent<MeshFilter>().mesh;
		var mesh02 = _meshRenderer02.GetComponent<MeshFilter>().mesh;
		var mesh03 = _meshRenderer03.GetComponent<MeshFilter>().mesh;
		var mesh01MaxColor = _meshRenderer01.material.GetColor("_EmissionColor");
		var mesh02MaxColor = _meshRenderer02.material.GetColor("_EmissionColor");
		var mesh03MaxColor = _meshRenderer03.material.GetColor("_EmissionColor");
		// The dim targets are 25%, 50% and 75% of each mesh's starting emission, so a full (1, 1,
		// 1) on the first mesh dims to (0.25, 0.25, 0.25).
		var mesh01MinColor = mesh01MaxColor * 0.25f;
		var mesh02MinColor = mesh02MaxColor * 0.5f;
		var mesh03MinColor = mesh03MaxColor * 0.75f;
		
		do
		{
			DOTween.To(
				() =>
					_meshRenderer01.material.GetColor("_EmissionColor"),
				x =>
					_meshRenderer01.material.SetColor("_EmissionColor", x),
				mesh01MinColor,
				intensityDuration);
			
			yield return new WaitForSeconds(intensityDuration);
			
			DOTween.To(
				() =>
					_meshRenderer01.material.GetColor("_EmissionColor"),
				x =>
					_meshRenderer01.material.SetColor("_EmissionColor", x),
				mesh01MaxColor,
				intensityDuration);
			
			yield return new WaitForSeconds(intensityDuration);
		}
		while(LatticePoint.CurrentState == LatticePointStateEnum.Next);
		
		// The current material alphas replace the parameter values and become the baseline for the
		// fades below and for the final reset.
		alpha1 = _meshRenderer01.material.GetFloat("_Alpha");
		alpha2 = _meshRenderer02.material.GetFloat("_Alpha");
		alpha3 = _meshRenderer03.material.GetFloat("_Alpha");
		
		// Three tweens run at once from 1 to 0, each passing x to one mesh's Shrink and all
		// setting the same alphas. Each alpha rises by 0.2 over scaleDuration, so 0.6 reaches 0.8
		// at x = 0.
		DOTween.To(x =>
			{
				mesh01.Shrink(x);
				_meshRenderer01.material.SetFloat("_Alpha", alpha1 + 0.2f * (1 - x));
				_meshRenderer02.material.SetFloat("_Alpha", alpha2 + 0.2f * (1 - x));
				_meshRenderer03.material.SetFloat("_Alpha", alpha3 + 0.2f * (1 - x));
			},
			1f,
			0f,
			scaleDuration);
		
		DOTween.To(x =>
			{
				mesh02.Shrink(x);
				_meshRenderer01.material.SetFloat("_Alpha", alpha1 + 0.2f * (1 - x));
				_meshRenderer02.material.SetFloat("_Alpha", alpha2 + 0.2f * (1 - x));
				_meshRenderer03.material.SetFloat("_Alpha", alpha3 + 0.2f * (1 - x));
			},
			1f,
			0f,
			scaleDuration);
		
		DOTween.To(x =>
			{
				mesh03.Shrink(x);
				_meshRenderer01.material.SetFloat("_Alpha", alpha1 + 0.2f * (1 - x));
				_meshRenderer02.material.SetFloat("_Alpha", alpha2 + 0.2f * (1 - x));
				_meshRenderer03.material.SetFloat("_Alpha", alpha3 + 0.2f * (1 - x));
			},
			1f,
			0f,
			scaleDuration);
		
		// All three emissions dim toward their minimum in parallel, finishing after
		// intensityDuration (2 s by default) while the shrink still runs (3.6 s by default).
		DOTween.To(
			() =>
				_meshRenderer01.material.GetColor("_EmissionColor"),
			x =>
				_meshRenderer01.material.SetColor("_EmissionColor", x),
			mesh01MinColor,
			intensityDuration);
		
		DOTween.To(
			() =>
				_meshRenderer02.material.GetColor("_EmissionColor"),
			x =>
				_meshRenderer02.material.SetColor("_EmissionColor", x),
			mesh02MinColor,
			intensityDuration);
		
		DOTween.To(
			() =>
				_meshRenderer03.material.GetColor("_EmissionColor"),
			x =>
				_meshRenderer03.material.SetColor("_EmissionColor", x),
			mesh03MinColor,
			intensityDuration);
		
		// Once the shrink tweens have had their time, emission and alpha go back to the values
		// read before the shrink, and each mesh gets Expand(1f).
		yield return new WaitForSeconds(scaleDuration);
		
		_meshRenderer01.material.SetColor("_EmissionColor", mesh01MaxColor);
		_meshRenderer02.material.SetColor("_EmissionColor", mesh02MaxColor);
		_meshRenderer03.material.SetColor("_EmissionColor", mesh03MaxColor);
		
		mesh01.Expand(1f);
		mesh02.Expand(1f);
		mesh03.Expand(1f);
		
		_meshRenderer01.material.SetFloat("_Alpha", alpha1);
		_meshRenderer02.material.SetFloat("_Alpha", alpha2);
		_meshRenderer03.material.SetFloat("_Alpha", alpha3);
	}

	/// <summary>
	/// Alpha fades from the fixed values 0.6, 0.5 and 0.4 rather than from the current ones, so at
	/// x = 0.5 the alphas are 0.3, 0.25 and 0.2. Nothing is reset or deactivated afterwards, and
	/// Hide does the deactivation separately.
	/// </summary>
	public virtual void AnimateHide(float duration = 0.6f)
	{
		var material01 = _meshRenderer01.material;
		var material02 = _meshRenderer02.material;
		var material03 = _meshRenderer03.material;
		var mesh01 = _meshRenderer01.GetComponent<MeshFilter>().mesh;
		var mesh02 = _meshRenderer02.GetComponent<MeshFilter>().mesh;
		var mesh03 = _meshRenderer03.GetComponent<MeshFilter>().mesh;
		
		DOTween.To(x =>
			{
				mesh01.Shrink(x);
				mesh02.Shrink(x);
				mesh03.Shrink(x);
				material01.SetFloat("_Alpha", 0.6f * x);
				material02.SetFloat("_Alpha", 0.5f * x);
				material03.SetFloat("_Alpha", 0.4f * x);
			},
			1f,
			0f,
			duration);
	}
}
