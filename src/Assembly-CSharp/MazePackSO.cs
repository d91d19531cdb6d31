using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "MazePackSO", menuName = "MazePackSO", order = 0)]
public class MazePackSO : ScriptableObject
{
    [SerializeField] private MazePackIDEnum _id;
    [SerializeField] public List<MazeLightSO> _mazes;
    
    
    public MazePackIDEnum ID => _id;
    
    public int MazeCount => _mazes.Count;

    public MazeData GetMazeSO(int index)
    {
        return _mazes[index].ToMazeData();
    }
}
