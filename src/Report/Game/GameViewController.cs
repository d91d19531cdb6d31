using System.Collections;
using DG.Tweening;
using UnityEngine;

public class GameViewController : MonoBehaviour
{
	private const float CAMERA_START_Z_PERCENT = 0.75f;

	[SerializeField] private Transform _gameZone;
	[SerializeField] private Camera _camera;
	[SerializeField] private Light _mainDirectionalLight;
	[SerializeField] private GameObject _groundGameObject;

	public Transform GameZone => _gameZone;
	public Camera MainCamera => _camera;
	public Light MainDirectionalLight => _mainDirectionalLight;
	public GameObject GroundGameObject => _groundGameObject;

	private void Awake()
	{
	}

	public void Setup(Vector2 mazeSize)
	{
		
	}

	public void ApplyRenderingPreset(RenderingPresetSO preset)
	{
		
	}

	public IEnumerator DoWaitAnimationEnterMaze()
	{
		yield break;
	}

	private IEnumerator DoWaitZoomTo(Vector3 endPosition, Vector3 endRotation, float endNearClip,float endFarClip, float duration, Ease ease)
	{
		yield break;
	}

	public void AnimateHeroHasReachedEndPoint(Color endColor)
	{
		
	}
}
