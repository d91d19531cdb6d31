using System.Collections.Generic;
using UnityEngine;

public class MazeData {
    [SerializeField]
    private string _id;
    [SerializeField]
    private RenderingPresetIDEnum _renderingPresetID;
    [HideInInspector, SerializeField]
    private LatticePoint _startPoint;
    [HideInInspector, SerializeField]
    private LatticePoint _endPoint;
    [SerializeField]
    private int _nbSecondToComplete;
    [SerializeField]
    private int _nbTileToComplete;
    [SerializeField]
    private int _nbSwipeToComplete;
    [HideInInspector, SerializeField]
    private List<CollectibleData> _collectibles;
    [HideInInspector, SerializeField]
    private List<EnnemyData> _ennemies;
    [HideInInspector, SerializeField]
    private LatticeData _lattice;
    [HideInInspector, SerializeField]
    private List<BrokenWallData> _brokenWalls;
    [HideInInspector, SerializeField]
    private List<TunnelData> _tunnels;

    public string ID { get; }
    public RenderingPresetIDEnum RenderingPresetID { get; }
    public LatticePoint StartPoint { get; }
    public LatticePoint EndPoint { get; }
    public int NbSecondToComplete { get; }
    public int NbTileToComplete { get; }
    public int NbSwipeToComplete { get; }
    public List<CollectibleData> Collectibles { get; }
    public List<EnnemyData> Ennemies { get; }
    public LatticeData Lattice { get; }
    public List<BrokenWallData> BrokenWalls { get; }
    public List<TunnelData> Tunnels { get; }
}
