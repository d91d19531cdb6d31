using System;
using UnityEngine;

/// The player's results per game mode (kept in PlayerPrefs), as the end-of-game screen shows them.
public class StatisticsController : MonoBehaviour
{
    public const int MaxAttempts = 3;
    public const int MaxLevel = 10;
    public const string MonkeyController = "gm_remotecontrol_monkey";

    /// The level gauge of a game mode: filled by wins, one level per full gauge.
    public class Gauge
    {
        private static readonly string[] LevelColors = { "#4FC3F7", "#81C784", "#FFD54F", "#FF8A65", "#BA68C8" };

        public int Lvl = 1;
        public int CurrentFrags;
        public int LastDifficulty;
        public string ControllerName;

        public float CurrentGaugeMax => ScriptableObjectsManager.GameConfig.GetGaugeSize(Lvl);

        public float GetProgressPercentForNextTile(int frags) => Mathf.Clamp01(frags / CurrentGaugeMax);

        public bool IsLastLvlUp() => Lvl >= MaxLevel;

        public string GetNextController() => Lvl + 1 >= MaxLevel ? MonkeyController : ControllerName;

        public void UpdateController(string name)
        {
            ControllerName = IsLastLvlUp() ? MonkeyController : "gm_" + name.ToLowerInvariant();
        }

        public Color GetAbsoluteLvlColor(int lvl) => ColorItf.HexStringToColor(LevelColors[Mathf.Abs(lvl) % LevelColors.Length]);

        public Color GetLastDifficultyColor() => GetAbsoluteLvlColor(LastDifficulty);

        public Color GetBadgeBackgroundColor() => GetAbsoluteLvlColor(Lvl);

        public Sprite GetBadgeBackgroundSprite() => Resources.Load<Sprite>("Sprites/Badges/BadgeBackground_L" + Lvl);

        public Vector3 GetBadgeBackgroundScale() => Vector3.one * (1f + 0.05f * (Lvl - 1));
    }

    /// One game mode's results; the last game's against those before it.
    public class Statistics
    {
        public readonly GameModeEnum _currentGameMode;
        public readonly Gauge Gauge = new Gauge();
        public int TilesUncovered;
        public int ScoreMax;
        public int Attempts = MaxAttempts;
        public int NbGames;
        public bool HasPlayedBefore;
        public bool JustWinNewLevel;
        public bool JustWinNewStar;
        public int JustWinRemainingFrags;

        public Statistics(GameModeEnum gameMode)
        {
            _currentGameMode = gameMode;
            Gauge.UpdateController(Name);
        }

        public string Name => _currentGameMode.ToString();
        public int CurrentMaxLevelUnlocked => Gauge.Lvl;
        public int CurrentMaxLevel => MaxLevel;
        public string NextLvlFirstWinSpritePath => "Sprites/Pictos/" + Gauge.GetNextController();

        private string Key => "statistics_" + (int)_currentGameMode;

        /// A game's result: a win fills the gauge (a new level when full, a star at STAR_LEVEL) and gives the tries back,
        /// a loss uncovers no tile and costs a try (after the last one, a new series of tries).
        public void Record(bool hasWon, int tilesUncovered)
        {
            HasPlayedBefore = NbGames++ > 0;
            ScoreMax = Math.Max(ScoreMax, TilesUncovered);
            TilesUncovered = hasWon ? tilesUncovered : 0;
            Gauge.LastDifficulty = MazeInfo.CurrentInfo?.Difficulty ?? Gauge.Lvl;
            JustWinNewLevel = JustWinNewStar = false;
            JustWinRemainingFrags = 0;
            if (!hasWon)
            {
                Attempts = (Attempts > 0 ? Attempts : MaxAttempts) - 1;
                return;
            }
            Attempts = MaxAttempts;
            JustWinRemainingFrags = 1;
            Gauge.CurrentFrags++;
            if (Gauge.CurrentFrags >= Gauge.CurrentGaugeMax && Gauge.Lvl < MaxLevel)
            {
                Gauge.CurrentFrags -= (int)Gauge.CurrentGaugeMax;
                Gauge.Lvl++;
                JustWinNewLevel = true;
                JustWinNewStar = Gauge.Lvl == ScriptableObjectsManager.GameConfig.STAR_LEVEL;
            }
        }

        public void Load()
        {
            string[] values = PlayerPrefs.GetString(Key, "").Split(',');
            if (values.Length != 6)
                return;
            Gauge.Lvl = int.Parse(values[0]);
            Gauge.CurrentFrags = int.Parse(values[1]);
            ScoreMax = int.Parse(values[2]);
            TilesUncovered = int.Parse(values[3]);
            Attempts = int.Parse(values[4]);
            NbGames = int.Parse(values[5]);
            Gauge.UpdateController(Name);
        }

        public void Save()
        {
            PlayerPrefs.SetString(Key, string.Join(",", Gauge.Lvl, Gauge.CurrentFrags, ScoreMax, TilesUncovered, Attempts, NbGames));
        }
    }

    public Statistics[] _statistics;

    private void Awake()
    {
        _statistics = new Statistics[Enum.GetValues(typeof(GameModeEnum)).Length];
        for (int i = 0; i < _statistics.Length; i++)
        {
            _statistics[i] = new Statistics((GameModeEnum)i);
            _statistics[i].Load();
        }
    }

    /// Records a game in its mode (a timed maze: TimeLimit, else Classic) and makes that mode the screen's.
    public void RecordGameResult(bool hasWon, int tilesUncovered)
    {
        GameManager manager = GameManager.Instance;
        GameModeEnum mode = manager != null && manager.NbSecondToCompleteCurrentPack > 0 ? GameModeEnum.TimeLimit : GameModeEnum.Classic;
        PlayerPrefs.SetString("currentpath", ((int)mode).ToString());
        _statistics[(int)mode].Record(hasWon, tilesUncovered);
        _statistics[(int)mode].Save();
    }
}
