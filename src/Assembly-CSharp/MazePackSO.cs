using System;
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "MazePackSO", menuName = "MazePackSO", order = 0)]
public class MazePackSO : ScriptableObject
{
    [SerializeField] private MazePackIDEnum _id;
    [SerializeField] public List<MazeLightSO> _mazes;
    
    
    public MazePackIDEnum ID => _id;
    
    public int MazeCount => _mazes.Count;

    /// <summary>The size page of the pack, from its ID's name (Sq_M_0 -> M); the tutorial stands on the first page.</summary>
    public MazeSizeEnum Mode => ModeOf(_id);

    /// <summary>The shape of the pack's mazes, from its ID's name (Sq_M_0 -> Sq).</summary>
    public MazeShapeEnum Shape => Enum.TryParse(IdNamePart(_id, 0), out MazeShapeEnum shape) ? shape : MazeShapeEnum.Undefined;

    /// <summary>
    /// Tutorial's name holds no size part, so it is mapped to S directly.
    /// </summary>
    public static MazeSizeEnum ModeOf(MazePackIDEnum id) => id == MazePackIDEnum.Tutorial ? MazeSizeEnum.S
        : Enum.TryParse(IdNamePart(id, 1), out MazeSizeEnum size) ? size : MazeSizeEnum.Undefined;

    /// <summary>
    /// Returns null when the ID's name has too few underscore-separated parts, so TryParse fails
    /// and Mode or Shape becomes Undefined.
    /// </summary>
    private static string IdNamePart(MazePackIDEnum id, int index)
    {
        var parts = id.ToString().Split('_');
        return index < parts.Length ? parts[index] : null;
    }

    public MazeData GetMazeSO(int index)
    {
        return _mazes[index].ToMazeData();
    }
}
