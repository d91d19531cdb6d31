/*
 * Holds the list of maze packs, finds a pack by its ID, and steps through the positions of a
 * pack's mazes, wrapping back to the first.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "MazePackLibrarySO", menuName = "Maze/MazePackLibrarySO", order = 1)]
public class MazePackLibrarySO : ScriptableObject
{
    public List<MazePackSO> MazePacks;
    
    public MazePackSO GetMazePack(MazePackIDEnum packID)
    {
        return MazePacks.Find(e => e.ID == packID);
    }

    public int CalculateNextMazePackIndex(MazePackIDEnum packID, int currentMazePackIndex)
    {
        // A negative index or the last index wraps to 0. With 5 mazes, 4 or -1 gives 0 and 2 gives
        // 3.
        if (currentMazePackIndex < 0 || currentMazePackIndex >= MazePacks.Find(e => e.ID == packID )._mazes.Count - 1)
            currentMazePackIndex = 0;
        else
            currentMazePackIndex += 1;
        return currentMazePackIndex;
    }
}
