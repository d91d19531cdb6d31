using System.Collections;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class GameLauncherUIController : MonoBehaviour
{
	public MazePackIDEnum MazePackID
	{
		get
		{
			return default(MazePackIDEnum);
		}
	}

	public CatalogBlockUIController ParentBlock
	{
		get
		{
			return null;
		}
	}

	public Button LaunchButton
	{
		get
		{
			return null;
		}
	}

	public int Level { get; private set; }

	public int CurrentMazePackIndex { get; private set; }

	public bool IsUnlocked { get; private set; }

	public bool IsStared { get; private set; }

	public void Setup(bool isUnlocked, GameLauncherCompletion completion)
	{
	}

	private void Setup(bool isUnlocked, int currentMazePackIndex, int level, int gaugeValue)
	{
	}

	private void RefreshView()
	{
	}

	public IEnumerator DoAnimateLevelUp(int nextMazePackIndex)
	{
		return default(IEnumerator);
	}

	public IEnumerator DoAnimateIncreaseGauge(int nextMazePackIndex, int offset)
	{
		return default(IEnumerator);
	}

	public void UpdateCurrentMazePackIndex(int nextMazePackIndex)
	{
	}

	public void AnimateUnlock()
	{
	}

	public int GetNbWinLeftToLevelUp()
	{
		return default(int);
	}

	public void Bump()
	{
	}

	public void ShowTextAnim()
	{
	}

	[SerializeField]
	private GameLauncherConfig _config;

	[Header("View")]
	[SerializeField]
	private Button _launchButton;

	[SerializeField]
	private Image _previewImage;

	[SerializeField]
	private Image _starImage;

	[SerializeField]
	private GaugeUIController _gaugeController;

	[SerializeField]
	private Image _levelImage;

	[SerializeField]
	private TextMeshProUGUI _levelTxt;

	[SerializeField]
	private GameModePictoUIController _rightPicto;

	[SerializeField]
	private GameModePictoUIController _leftPicto;
}
