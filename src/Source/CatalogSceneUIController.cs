using DeBugging;
using DeMazing;
using DeUIAnimation;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CatalogSceneUIController : MonoBehaviour
{
	private int GetCatalogPageIndex(MazeSizeEnum catalogPage)
	{
		return 0;
	}

	private void Awake()
	{
	}

	private void OnDisable()
	{
	}

	private IEnumerator Start()
	{
		return null;
	}

	private void Update()
	{
	}

	private void Destroy()
	{
	}

	private IEnumerator ManageGameSession()
	{
		return null;
	}

	private IEnumerator DoAnimateScollCatalogToTransform(Transform trans)
	{
		return null;
	}

	private void _catalogUIController_OnGameLauncherItemClickedEvent(object sender, LaunchGameEventArgs e)
	{
	}

	private void _catalogUIController_OnBlockLockerItemClickedEvent(object sender, BlockLockerEventArgs e)
	{
	}

	public void OnScrollValueChanged(Vector2 value)
	{
	}

	public void ButtonS()
	{
	}

	public void ButtonM()
	{
	}

	public void ButtonL()
	{
	}

	public void ButtonXL()
	{
	}

	private void OnLevelButtonTap(MazeSizeEnum size)
	{
	}

	private void SwitchCatalogPage(MazeSizeEnum catalogPage)
	{
	}

	private Tween HideCurrentPage()
	{
		return null;
	}

	private void ShowOtherPage(MazeSizeEnum catalogPage)
	{
	}

	private void InitAllPages()
	{
	}

	private IEnumerator ShowCurrentPage()
	{
		return null;
	}

	public void OnSettingsButtonClick()
	{
	}

	public void OnShopButtonClick()
	{
	}

	public void DebugGoToTestMenuScene()
	{
	}

	[SerializeField]
	[Header("Controllers")]
	private CatalogUIController _catalogUIController;

	[SerializeField]
	private LevelPanelUIController _levelPanelUIController;

	[SerializeField]
	private StatPanelUIController _statPanelUIController;

	[SerializeField]
	private ScrollRect _scrollRect;

	[SerializeField]
	private Image _scrollViewBGImage;

	[SerializeField]
	private float _maxVelocityScrollAnimation;

	[SerializeField]
	private int _scrollRectVelocityAnimationDamping;

	[SerializeField]
	private CanvasGroup _s_catalog;

	[SerializeField]
	private CanvasGroup _m_catalog;

	[SerializeField]
	private CanvasGroup _l_catalog;

	[SerializeField]
	private CanvasGroup _xl_catalog;

	private CanvasGroup[] _canvasGroupsPages;

	private MazeSizeEnum _currentCatalogPage;

	private bool _listenToUserInput;

	private float _lastScrollVelocity;

	private float _lastScrollMaterialPercent;

	private float lastButtonTap;
}

[RequireComponent(typeof(Image))]
public class CatalogShapeUIController : MonoBehaviour
{
	private void Awake()
	{
	}

	public void DisplayAsLocked()
	{
	}

	public void AnimateUnlock()
	{
	}

	private Image _image;

	private bool _isLocked;
}
