using System;
using UnityEngine;

[Serializable]
public class GameLauncherConfig {
    [SerializeField] private MazePackIDEnum _mazePackID;
    [SerializeField] private CatalogBlockUIController _parentBlock;
    public MazePackIDEnum MazePackID { get; }
    public CatalogBlockUIController ParentBlock { get; }
}
