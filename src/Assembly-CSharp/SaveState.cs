using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Xml;
using UnityEngine;

/// The player's saved state: user data, launcher completions, current pack and game session,
/// kept in one XML file (savestate.xml) under Application.persistentDataPath.
public class SaveState : MonoBehaviour
{
    private const string FileName = "savestate.xml";

    [Serializable]
    private class SavedState
    {
        public UserData UserData;
        public SavedGameCompletionV0 Completion;
        public MazePackIDEnum CurrentMazePack = MazePackIDEnum.Tutorial;
        public int CurrentMazePackIndex;
        public int CurrentMazePackLevel = 1;
        public GameSessionData GameSession;
    }

    private static readonly DataContractSerializer Serializer = new DataContractSerializer(typeof(SavedState));
    private static MazePackIDEnum _currentMazePack = MazePackIDEnum.Tutorial;
    private static int _currentMazePackIndex;
    private static int _currentMazePackLevel = 1;
    private static GameSessionData _gameSession;

    public static bool IsFirstPlay { get; private set; }
    public static UserData UserData { get; private set; } = new UserData();
    public static List<GameLauncherCompletion> gameLauncherCompletions { get; } = new List<GameLauncherCompletion>();
    public static GameCompletion GameCompletion { get; private set; } = new GameCompletion(gameLauncherCompletions, 0);

    /// The launchers open to a new player: the tutorial and the first small square pack.
    public static List<GameLauncherCompletion> DefaultValueForNextCompletion => new List<GameLauncherCompletion>
    {
        new GameLauncherCompletion(MazePackIDEnum.Tutorial, 0, 1, 0),
        new GameLauncherCompletion(MazePackIDEnum.Sq_S_0, 0, 1, 0)
    };

    public static MazePackIDEnum currentMazePack
    {
        get => _currentMazePack;
        set { _currentMazePack = value; Save(); }
    }

    public static int currentMazePackIndex
    {
        get => _currentMazePackIndex;
        set { _currentMazePackIndex = value; Save(); }
    }

    public static int currentMazePackLevel
    {
        get => _currentMazePackLevel;
        set { _currentMazePackLevel = value; Save(); }
    }

    /// The session of the game being played (its uncommitted wins), or null.
    public static GameSessionData gameSession
    {
        get => _gameSession;
        set { _gameSession = value; Save(); }
    }

    private static string FilePath => Path.Combine(Application.persistentDataPath, FileName);

    /// Reads the file; without one, this is a first play: a new user and the default launchers.
    public static void LoadFromXML()
    {
        IsFirstPlay = !File.Exists(FilePath);
        SavedState state = new SavedState();
        if (!IsFirstPlay)
        {
            using (XmlReader reader = XmlReader.Create(FilePath))
            {
                state = (SavedState)Serializer.ReadObject(reader);
            }
        }
        UserData = state.UserData ?? new UserData();
        gameLauncherCompletions.Clear();
        if (state.Completion != null)
        {
            foreach (SavedGameCompletionV0.GameLauncherData launcher in state.Completion._launchers)
                gameLauncherCompletions.Add(launcher.ConvertToGameLauncherCompletion());
        }
        GameCompletion = new GameCompletion(gameLauncherCompletions, state.Completion?._nbTile ?? 0);
        if (IsFirstPlay)
            GameCompletion.InitializeForFirstPlay();
        _currentMazePack = state.CurrentMazePack;
        _currentMazePackIndex = state.CurrentMazePackIndex;
        _currentMazePackLevel = state.CurrentMazePackLevel;
        _gameSession = state.GameSession;
    }

    public static void ForceUserData(UserData userData)
    {
        UserData = userData;
        Save();
    }

    public static void Save()
    {
        GameCompletion = new GameCompletion(gameLauncherCompletions, GameCompletion.NbTile);
        SavedState state = new SavedState
        {
            UserData = UserData,
            Completion = new SavedGameCompletionV0(gameLauncherCompletions, GameCompletion.NbTile),
            CurrentMazePack = _currentMazePack,
            CurrentMazePackIndex = _currentMazePackIndex,
            CurrentMazePackLevel = _currentMazePackLevel,
            GameSession = _gameSession
        };
        Directory.CreateDirectory(Application.persistentDataPath);
        using (XmlWriter writer = XmlWriter.Create(FilePath, new XmlWriterSettings { Indent = true }))
        {
            Serializer.WriteObject(writer, state);
        }
    }
}
