using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(menuName = "ScriptableObjects/GameConfigSO")]
public class GameConfigSO : ScriptableObject {
    [SerializeField] private List<int> _gaugeSizePerLevel;

    public string SWIPE_TUTORIAL_MAZE_ID;
    public int STAR_LEVEL { get; }
}
