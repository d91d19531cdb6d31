/*
 * Serializable pairing of a maze pack ID with its parent catalog block. Unity fills the private
 * fields from the inspector, and the constructor sets them from code.
 */
using System;
using UnityEngine;

[Serializable]
public class GameLauncherConfig {
    /// <summary>
    /// Read through MazePackID, which has no setter.
    /// </summary>
    [SerializeField] private MazePackIDEnum _mazePackID;
    [SerializeField] private CatalogBlockUIController _parentBlock;
    public MazePackIDEnum MazePackID => _mazePackID;
    public CatalogBlockUIController ParentBlock => _parentBlock;

    public GameLauncherConfig(MazePackIDEnum mazePackID, CatalogBlockUIController parentBlock) {
        _mazePackID = mazePackID;
        _parentBlock = parentBlock;
    }
}
