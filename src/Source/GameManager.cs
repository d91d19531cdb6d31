using System;
using UnityEngine;

/// Keeps the game's catalog, the launcher template and the pack being played, across scenes.
public class GameManager : MonoBehaviour
{
	[Serializable]
	public class GameplaySettings
	{
		public bool enableAllMazePack;
	}

	public static GameManager Instance { get; private set; }

	public GameplaySettings gameplaySettings = new GameplaySettings();

	public GameObject Template_GameLauncherButtonPack;

	public MazePackLibrarySO LevelsCatalog => ScriptableObjectsManager.MazePackLibrary;

	public MazePackIDEnum CurrentPack
	{
		get => SaveState.currentMazePack;
		set => SaveState.currentMazePack = value;
	}

	public int CurrentLevel
	{
		get => SaveState.currentMazePackLevel;
		set => SaveState.currentMazePackLevel = value;
	}

	public int NbSecondToCompleteCurrentPack { get; set; }

	public MenuStartState CurrentMenuStartState { get; set; }

	/// The tries made on the current maze (0: the first).
	public int AttemptNb { get; set; }

	private void Awake()
	{
		if (Instance != null && Instance != this)
		{
			Destroy(gameObject);
			return;
		}
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}
}
