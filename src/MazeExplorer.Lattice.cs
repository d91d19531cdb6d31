using System.Collections.Generic;

public partial class MazeExplorer
{
    private bool _temporarlyDisableWalls = false;

    /// <summary>How many DisableTunnels calls are not yet matched by EnableTunnels: an inner pair keeps the outer one's tunnels disabled.</summary>
    private int _tunnelsDisablingDepth = 0;

    /// <summary>An explorer over a lattice whose walls hold the open ways of each point, with its broken walls and tunnels.</summary>
    public MazeExplorer(LatticeData lattice, List<BrokenWallData> brokenWalls, List<TunnelData> tunnels)
    {
        _lattice = lattice;
        _brokenWallList = brokenWalls ?? new List<BrokenWallData>();
        _tunnelList = tunnels ?? new List<TunnelData>();
    }

    public void EnableWalls()
    {
        _temporarlyDisableWalls = false;
    }

    /// <summary>The points reachable from p (p first), in the order a depth-first walk meets them.</summary>
    public List<LatticePoint> RecursivelyGetReachableLatticePointsFrom(LatticePoint p)
    {
        var reachablePoints = new List<LatticePoint>();
        var visited = new HashSet<LatticePoint>();
        void Visit(LatticePoint point)
        {
            if (!visited.Add(point))
                return;
            reachablePoints.Add(point);
            foreach (var neighbour in GetReachableLatticePointsNeighbourOf(point))
                Visit(neighbour);
        }
        Visit(p);
        return reachablePoints;
    }

    /// <summary>The wall tiles along a path: its points where a wall is broken.</summary>
    public int FindOptimalPath(List<LatticePoint> path)
    {
        return path.FindAll(p => _brokenWallList.Exists(b => b.LatticePoint == p)).Count;
    }
}
