/*
 * Drives the main camera: queued zoom tweens move it along its local z axis, and coroutine
 * cinematics move it to a maze point and back or zoom it out at game over. Zoom calls share one
 * DOTween sequence and the last queued distance, so each new zoom starts where the previous queued
 * one ends. The cinematics set a flag for their whole run, then report completion through a
 * callback or an event.
 */
using System;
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

	private const float ZOOM_IN_DISTANCE = 80f;
	private const float ZOOM_OUT_DISTANCE = 120f;
	private const float GAME_OVER_CINEMATIC_DURATION = 1f;

	/// <summary>
	/// Set by both cinematic coroutines for their full run and cleared just before they report
	/// completion.
	/// </summary>
	private bool _isPlayingCinematic;
	/// <summary>
	/// Distance the camera will have once every queued zoom finishes, not its current distance.
	/// </summary>
	private float _zoomDistance = ZOOM_IN_DISTANCE;
	private Sequence _zoomSequence;
	private readonly MaterialPropertyBlock _colorControl = new MaterialPropertyBlock();

	public bool IsTeaserShown { get; private set; }

	public event EventHandler OnGameOverCinematicCompletedEvent;
	public event EventHandler OnHintCinematicCompletedEvent;

	public void Show() => gameObject.SetActive(true);

	public bool CheckIsPlayingCinematic() => _isPlayingCinematic;

	public void SetColorControlPPPID(int propertyID, Color color) => _colorControl.SetColor(propertyID, color);

	public void ZoomOut(float duration) => Zoom(ZOOM_OUT_DISTANCE, duration);

	public void ZoomIn(float duration) => Zoom(ZOOM_IN_DISTANCE, duration);

	/// <summary>Zooms after the zooms already asked for.</summary>
	private void Zoom(float distance, float duration)
	{
		// A new sequence is built when there is none, the old one is no longer active, or it has
		// already begun playing.
		if (_zoomSequence == null || !_zoomSequence.IsActive() || _zoomSequence.Elapsed() > 0f)
			_zoomSequence = DOTween.Sequence().SetLink(gameObject).AppendInterval(_zoomSequence.IsActive() ? _zoomSequence.Duration() - _zoomSequence.Elapsed() : 0f);
		_zoomSequence.Append(DOTween.To(SetCameraDistance, _zoomDistance, distance, duration));
		// Recorded at once, so a zoom requested before this tween plays starts from this target.
		_zoomDistance = distance;
	}

	private void SetCameraDistance(float distance)
	{
		Vector3 position = _camera.transform.localPosition;
		// Only z changes; a distance of 80 puts the camera at local z -80.
		_camera.transform.localPosition = new Vector3(position.x, position.y, -distance);
	}

	/// <summary>A cinematic: the camera goes to the point, stays, and comes back.</summary>
	public void ZoomInOnPoint(LatticePoint point, Action onCompleted, float delay, float goDuration, float stayDuration, float backDuration)
	{
		StartCoroutine(DoZoomInOnPoint(point, onCompleted, delay, goDuration, stayDuration, backDuration));
	}

	private IEnumerator DoZoomInOnPoint(LatticePoint point, Action onCompleted, float delay, float goDuration, float stayDuration, float backDuration)
	{
		_isPlayingCinematic = true;
		// Captured before the delay, so the return leg goes back to where the camera was when the
		// cinematic started.
		Vector3 start = _camera.transform.localPosition;
		yield return new WaitForSeconds(delay);
		// Halves the start z, e.g. -80 becomes -40, which brings the camera halfway toward the
		// plane.
		yield return MoveCamera(new Vector3(point.Position.x, point.Position.y, start.z / 2f), goDuration).WaitForCompletion();
		yield return new WaitForSeconds(stayDuration);
		yield return MoveCamera(start, backDuration).WaitForCompletion();
		_isPlayingCinematic = false;
		onCompleted?.Invoke();
	}

	private Tweener MoveCamera(Vector3 localPosition, float duration)
	{
		return DOTween.To(() => _camera.transform.localPosition, x => _camera.transform.localPosition = x, localPosition, duration);
	}

	/// <summary>The game over cinematic: the camera moves away, then OnGameOverCinematicCompletedEvent.</summary>
	public void PlayGameOverCinematic() => StartCoroutine(DoPlayGameOverCinematic());

	private IEnumerator DoPlayGameOverCinematic()
	{
		_isPlayingCinematic = true;
		ZoomOut(GAME_OVER_CINEMATIC_DURATION);
		// Waits a fixed time equal to the zoom duration instead of waiting on the tween.
		yield return new WaitForSeconds(GAME_OVER_CINEMATIC_DURATION);
		_isPlayingCinematic = false;
		OnGameOverCinematicCompletedEvent?.Invoke(this, EventArgs.Empty);
	}
}
