/*
 * Holds one maze's definition: serialized authored fields plus, for generated mazes, a solution
 * found by a solver. The second constructor builds a MazeExplorer over the lattice, finds the
 * shortest way from start to end, and derives par, tile count and time limit from it. Points the
 * explorer returns are mapped back through PointOf to the maze's own objects in
 * latticePointMatrixFlat, so tile renames land on those objects. Tile placement, hint counts and
 * Route all read _solution, which only the second constructor sets.
 */
using System.Collections.Generic;
using System.Linq;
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

    public string ID => _id;
    public RenderingPresetIDEnum RenderingPresetID => _renderingPresetID;
    public LatticePoint StartPoint => _startPoint;
    public LatticePoint EndPoint => _endPoint;
    public int NbSecondToComplete => _nbSecondToComplete;
    public int NbTileToComplete => _nbTileToComplete;
    public int NbSwipeToComplete => _nbSwipeToComplete;
    public List<CollectibleData> Collectibles => _collectibles;
    public List<EnnemyData> Ennemies => _ennemies;
    public LatticeData Lattice => _lattice;
    public List<BrokenWallData> BrokenWalls => _brokenWalls;
    public List<TunnelData> Tunnels => _tunnels;

    /// <summary>The maze's points (a pack's grid without its deleted cells).</summary>
    public List<LatticePoint> latticePointMatrixFlat { get; }
    /// <summary>
    /// Set only by the generated-maze constructor; GetLatticePointByGivenAngle uses it.
    /// </summary>
    public MazeExplorer Explorer { get; }
    /// <summary>The number of swipes along the solution.</summary>
    public int par { get; }

    /// <summary>The points of the solution marked as the route to show, from the start.</summary>
    public List<LatticePoint> Route { get; private set; } = new List<LatticePoint>();

    /// <summary>
    /// Generated mazes are always square, so angle lookups use the square lattice's deviation.
    /// </summary>
    private const LatticeTypeEnum GENERATED_LATTICE_TYPE = LatticeTypeEnum.Square;
    /// <summary>The shortest way from the start to the end, start included.</summary>
    private readonly List<LatticePoint> _solution;

    /// <summary>
    /// Builds from authored data; Explorer, par and _solution stay unset, and _nbSwipeToComplete
    /// stays 0.
    /// </summary>
    public MazeData(string id, LatticeBuilder lattice, List<Vector2Byte> deletedCells, List<BrokenWallData> brokenWalls,
        List<TunnelData> tunnels, LatticePoint startPoint, LatticePoint endPoint,
        List<CollectibleFlyingData> collectibles, List<EnnemyFlyingData> ennemies,
        int nbTileToComplete, int nbSecondToComplete, int renderingPresetID)
    {
        _id = id;
        _lattice = new LatticeData(lattice.Width, lattice.Height);
        // Keeps each builder point whose x and y match no deleted cell; a 3x3 grid with one
        // deleted cell gives 8 points.
        latticePointMatrixFlat = lattice.Points.FindAll(p => !deletedCells.Exists(c => c.x == p.x && c.y == p.y));
        _brokenWalls = brokenWalls;
        _tunnels = tunnels;
        _startPoint = startPoint;
        _endPoint = endPoint;
        // Only each flying entry's Data is kept.
        _collectibles = collectibles.ConvertAll(c => c.Data);
        _ennemies = ennemies.ConvertAll(e => e.Data);
        _nbTileToComplete = nbTileToComplete;
        _nbSecondToComplete = nbSecondToComplete;
        _renderingPresetID = (RenderingPresetIDEnum)renderingPresetID;
    }

    /// <summary>A generated maze: its lattice with the ways open, its points (each with its tile), start and end.</summary>
    public MazeData(string id, LatticeData lattice, List<LatticePoint> points, LatticePoint startPoint, LatticePoint endPoint)
    {
        _id = id;
        _lattice = lattice;
        latticePointMatrixFlat = points;
        _startPoint = startPoint;
        _endPoint = endPoint;
        _collectibles = new List<CollectibleData>();
        _ennemies = new List<EnnemyData>();
        _brokenWalls = new List<BrokenWallData>();
        _tunnels = new List<TunnelData>();
        // The explorer gets empty broken-wall and tunnel lists, so its search follows the lattice
        // walls alone.
        Explorer = new MazeExplorer(lattice, _brokenWalls, _tunnels);
        // The start goes first, then the explorer's path, each step mapped to the maze's own point
        // object.
        _solution = new List<LatticePoint> { startPoint };
        _solution.AddRange(Explorer.FindShortestPath(startPoint, endPoint).ConvertAll(PointOf));
        par = Explorer.CountNbSwipes(_solution);
        _nbSwipeToComplete = par;
        // Counts moves, not points: the start plus 5 steps gives 5 tiles.
        _nbTileToComplete = _solution.Count - 1;
        var settings = ScriptableObjectsManager.Settings;
        // Rounded up: 5 tiles at 0.2 s each with a factor of 1.5 gives 1.5, so 2 seconds.
        _nbSecondToComplete = Mathf.CeilToInt(_nbTileToComplete * settings.OneTileMoveInSeconds * settings.MarginTimeLimitFactor);
    }

    public LatticePoint GetStartPoint() => _startPoint;

    public LatticePoint GetEndPoint() => _endPoint;

    public LatticePoint GetLatticePointByGivenAngle(LatticePoint from, float angle)
    {
        float maxDeviation = ScriptableObjectsManager.Settings.GetNeighbourMaxAngleDeviation(GENERATED_LATTICE_TYPE);
        LatticePoint neighbour = Explorer.GetReachableNeighbourLatticePointAtAngle(from, angle, maxDeviation);
        // Null when no reachable neighbour lies within the allowed angle, else the maze's own
        // object for it.
        return neighbour == null ? null : PointOf(neighbour);
    }

    public LatticePoint GetRandomCollectiblePoint() => GetRandomPointForTile(TileEmitter.TILE_NAME_COLLECTIBLE);

    /// <summary>Puts a tile on a free path point off the solution (a dead end when there is one, so that it blocks no way), else on the solution.</summary>
    public LatticePoint GetRandomPointForTile(string tileName)
    {
        // First choice is path points off the solution, so a placed tile never sits on the
        // shortest way.
        List<LatticePoint> free = latticePointMatrixFlat.FindAll(p => p.tile.name == TileEmitter.TILE_NAME_PATH && !_solution.Contains(p));
        if (free.Count == 0)
            free = latticePointMatrixFlat.FindAll(p => p.tile.name == TileEmitter.TILE_NAME_PATH && p != _startPoint && p != _endPoint);
        // A dead end has exactly one open side in its walls entry.
        List<LatticePoint> deadEnds = free.FindAll(p => _lattice.walls[p].Count(open => open) == 1);
        List<LatticePoint> candidates = deadEnds.Count > 0 ? deadEnds : free;
        // Null when no path point is left to use.
        if (candidates.Count == 0)
            return null;
        // The integer Random.Range excludes its upper bound, so any index from 0 to Count-1 can
        // come out.
        LatticePoint point = candidates[Random.Range(0, candidates.Count)];
        // The rename happens in place, so this point is no longer a path tile and later calls skip
        // it.
        point.tile.name = tileName;
        return point;
    }

    /// <summary>How many points of the solution a cheap hint shows.</summary>
    public int GetRandomCheapRouteNumber()
    {
        // The integer upper bound is exclusive, so the result runs from 1 to the smaller of the
        // setting and the solution length: with 3 and 10, it is 1 to 3.
        return Random.Range(1, Mathf.Min(ScriptableObjectsManager.Settings.HintNbPointsToDisplay, _solution.Count) + 1);
    }

    public void ResetRouteTypesForSolutionCoordinateList(int cheapRouteNumber)
    {
        // Takes points from the start; a count of 3 gives the start and the next two points, and a
        // count past the end is cut to the whole solution.
        Route = _solution.GetRange(0, Mathf.Min(cheapRouteNumber, _solution.Count));
    }

    public void ApplySolutionCoordinateListNonCheatRoute()
    {
        // A copy, so changes to Route leave _solution untouched.
        Route = new List<LatticePoint>(_solution);
    }

    /// <summary>The maze's own point object at the same place as a point of its explorer.</summary>
    public LatticePoint PointOf(LatticePoint p) => latticePointMatrixFlat.Find(q => q.Equals(p));
}
