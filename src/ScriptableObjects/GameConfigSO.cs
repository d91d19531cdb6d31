using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(menuName = "ScriptableObjects/GameConfigSO")]
public class GameConfigSO : ScriptableObject {
    [SerializeField] private List<int> _gaugeSizePerLevel;
    [SerializeField] private int _starLevel;

    public string SWIPE_TUTORIAL_MAZE_ID;
    public float NbSecondsForVideoHint;
    public int STAR_LEVEL => _starLevel;

    /// The number of wins that fill the gauge of a launcher at this level (1 = first level).
    public int GetGaugeSize(int level)
    {
        // Levels outside the list clamp to its ends: with sizes [3,5,8], level 0 gives 3 and level
        // 7 gives 8. An empty list throws.
        return _gaugeSizePerLevel[Mathf.Clamp(level - 1, 0, _gaugeSizePerLevel.Count - 1)];
    }
}
