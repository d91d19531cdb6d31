/*
 * Holds a maze as a lattice of points spaced 10 units apart, each with four direction flags, plus
 * lists of broken walls and tunnels, and answers graph queries over it: reachability, flood fills,
 * dead ends and their sizes, shortest paths, swipe counts, area ids and edge lists. The flood
 * fills, searches and depth marks step through GetReachableLatticePointsNeighbourOf, which asks
 * ExistsAWay for the flag and checks tunnel pairs. So the DisableTunnels/EnableTunnels counter and
 * the walls-disabling flag change what those queries see. Many queries wrap their work in
 * DisableTunnels then EnableTunnels, and the counter lets nested calls unwind without re-enabling
 * tunnels early. Grid coordinates divided by 10 index the visited and depth arrays.
 */
using DeJson.Extensions;
using Maze;
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;

/// <summary>
/// A data class used for maze methods and verifications
/// </summary>
[Serializable]
public partial class MazeExplorer
{
    /// <summary>
    /// Serialized by Unity; each walls entry maps a lattice point to four flags in west, north,
    /// east, south order, and ExistsAWay reads a true flag as an open passage.
    /// </summary>
    [SerializeField] private LatticeData _lattice;
    /// <summary>
    /// Entries are appended by the two BreakSomeWalls methods; their LatticePoint and MergeLength
    /// are what the dead-end and shortest-path code read.
    /// </summary>
    [SerializeField] private List<BrokenWallData> _brokenWallList;
    /// <summary>
    /// Each tunnel links PointStart and PointEnd; its endpoints are never reported as dead ends,
    /// and a step between two adjacent points forming a tunnel is refused while tunnels are
    /// disabled.
    /// </summary>
    [SerializeField] private List<TunnelData> _tunnelList;

    public LatticeData Lattice => _lattice;
    /// <summary>
    /// These properties hand out the live lists, so edits made through them change what every later
    /// query sees.
    /// </summary>
    public List<BrokenWallData> BrokenWalls => _brokenWallList;
    public List<TunnelData> Tunnels => _tunnelList;

    /// <summary>
    /// True while at least one DisableTunnels call is still unmatched; read by
    /// GetReachableLatticePointsNeighbourOf.
    /// </summary>
    private bool _temporarlyDisableTunnels = false;
    /// <summary>
    /// Decrements the nesting counter, clamped at zero so an extra call cannot drive it negative,
    /// and keeps tunnels disabled until it is back to zero. Example: two DisableTunnels then one
    /// EnableTunnels leaves the counter at 1 and the flag still true.
    /// </summary>
    public void EnableTunnels()
    {
        _tunnelsDisablingDepth = Math.Max(0, _tunnelsDisablingDepth - 1);
        _temporarlyDisableTunnels = _tunnelsDisablingDepth > 0;
    }
    /// <summary>
    /// Each call must be matched by one EnableTunnels, including on early returns, or tunnels stay
    /// disabled for all later queries.
    /// </summary>
    public void DisableTunnels()
    {
        ++_tunnelsDisablingDepth;
        _temporarlyDisableTunnels = true;
    }

    /// <summary>
    /// Same -1 that GetDeadEndSize returns when its start point lies on the given path.
    /// </summary>
    public const int NOT_A_DEAD_END = -1;

    /// <summary>
    /// Stores the caller's list itself, so broken walls added later by this class also appear in
    /// that list.
    /// </summary>
    public void SetBrokenWalls(List<BrokenWallData> bWallData)
    {
        _brokenWallList = bWallData;
    }
    /// <summary>
    /// Stores the caller's list itself; AddTunnel appends to it, and creates a new list only when
    /// it is null.
    /// </summary>
    public void SetTunnels(List<TunnelData> tunnels)
    {
        _tunnelList = tunnels;
    }

    /// <summary>
    /// Rebuilds the lattice at the same size with a flag entry for every point from 0 to width*10
    /// and 0 to height*10 in steps of 10, so (width+1)*(height+1) entries. Each flag is true except
    /// those facing outside: for width 2, points at x 0 get a false west flag and points at x 20 a
    /// false east flag.
    /// </summary>
    private void OpenAWay()
    {
        int width = _lattice.width;
        int height = _lattice.height;
        // The old LatticeData is dropped here, so any walls it held are discarded before the loop
        // refills the new one.
        _lattice = new LatticeData(width, height);
        var wallData = _lattice.walls;

        // iterate through each cell
        for (int x = 0; x <= width * 10; x += 10)
        {
            for (int y = 0; y <= height * 10; y += 10)
            {
                var cell = new LatticePoint(x, y);
                wallData[cell] = new bool[]
                {
                        x > 0,              // west wall
                        y > 0,              // north wall
                        x < width * 10,  // east wall
                        y < height * 10, // south wall
                };
            }
        }
    }


    // Finds the cul-de-sacs of DepthExplorer of at least minSize and break them with probability.
    // Returns the number of walls broken.
    public int BreakSomeWallsInDeadEnds(float brokenWallProbabilityFact = 1)
    {
        // For each dead end, a probability is derived from the largest MergeLength of broken walls
        // already reachable from it, and a successful roll adds one BrokenWallData; tunnels stay
        // disabled for the whole pass so tunnel pairs do not join regions.
        int nbBrokenWalls = 0;
        DisableTunnels();
        var deadEnds = GetDeadEnds();

        foreach (var deadEnd in deadEnds)
        {
            List<LatticePoint> alreadyBrokenPoints = new();
            // width*height exceeds the number of grid points minus one, the deepest the recursion
            // can go, so this limit never cuts the flood fill short.
            int brokenWallDepthMax = _lattice.width * _lattice.height;
            var reachablePoints = GetReachableLatticePointsWithinDepth(deadEnd, brokenWallDepthMax);
            // Broken walls whose point lies inside this dead end's reachable region; their
            // MergeLength values feed the size below and their points are excluded as break
            // targets.
            var accordingAlreadyBrokenBWallsData = _brokenWallList.FindAll(b => reachablePoints.Contains(b.LatticePoint));
            alreadyBrokenPoints.AddRange(accordingAlreadyBrokenBWallsData.ToArray().Convert(b => b.LatticePoint));
            // Starts at -1 so that, when the region holds no broken wall, the size falls back to
            // GetDeadEndSize.
            int maxMergeLength = -1;
            foreach (var bwd in accordingAlreadyBrokenBWallsData)
            {
                if (bwd.MergeLength > maxMergeLength)
                {
                    maxMergeLength = bwd.MergeLength;
                }
            }
            float brokenWallSize = maxMergeLength < 0 ? GetDeadEndSize(deadEnd, GetReachableLatticePointsWithinDepth(deadEnd, brokenWallDepthMax)) : maxMergeLength;
            // Larger regions get smaller odds: a MergeLength of 4 gives 1/sqrt(4) = 0.5, so with a
            // factor of 1 the roll below succeeds about half the time; a size of 0 gives infinity,
            // clamped to 1.
            float brokenWallProbability = Mathf.Clamp01(1 / Mathf.Sqrt(brokenWallSize));
            // Applied after the clamp, so a factor above 1 can push the value past 1, and since
            // Random.value never exceeds 1 the roll then always succeeds.
            brokenWallProbability *= brokenWallProbabilityFact;
            float random = UnityEngine.Random.value;
            if (random < brokenWallProbability) // we can play also with brokenWall size params
            {

                // Find yields no entry for points without a broken wall, so those are kept; points
                // carrying one of this region's broken walls are dropped.
                var notBrokenReachablePoints = reachablePoints.FindAll(p =>
                    !accordingAlreadyBrokenBWallsData.Contains(_brokenWallList.Find(b => b.LatticePoint == p))
                );
                if (notBrokenReachablePoints.Count == 0)
                {

                    // Every reachable point already carries one of the region's broken walls, so
                    // this dead end gets none.
                    continue;
                }

                LatticePoint deBreakDeadEnd = deadEnd;
                int nbTry = 0;
                // Picks are never already broken, so the loop only repeats while the pick equals
                // the dead end; if all 100 draws land on it, the pick stays the dead end and the
                // size below is used unchanged.
                while (nbTry < 100 && (deBreakDeadEnd == deadEnd || alreadyBrokenPoints.Contains(deBreakDeadEnd)))
                {
                    int rndIndex = UnityEngine.Random.Range(0, notBrokenReachablePoints.Count);
                    deBreakDeadEnd = notBrokenReachablePoints[rndIndex];
                    ++nbTry;
                }

                float brokenWallSizeFinal = brokenWallSize;
                if (deBreakDeadEnd != deadEnd)
                {
                    // BFS path from the dead end to the pick, excluding the dead end and including
                    // the pick; because the pick is the last element, GetDeadEndSize returns -1
                    // and the size restarts at 0 before merged lengths are added.
                    var shortestPath = FindShortestPath(deadEnd, deBreakDeadEnd);
                    brokenWallSizeFinal = GetDeadEndSize(deBreakDeadEnd, shortestPath) + 1;
                    // GetDeadEndSize is negative only when its start lies on the path, so this
                    // keeps the path's points, minus both ends.
                    var pointsCrossPath = reachablePoints.FindAll(p =>
                        GetDeadEndSize(p, shortestPath) < 0 && p != deadEnd && p != deBreakDeadEnd
                    );

                // MergeLength of every broken wall lying on the connecting path is added into the
                // new wall's size.
                var mergeableBWallDatas = _brokenWallList.FindAll(b => pointsCrossPath.Contains(b.LatticePoint));
                    foreach(var mbwd in mergeableBWallDatas)
                    {
                        brokenWallSizeFinal += mbwd.MergeLength;
                    }
                }

                // The new entry is recorded at the dead end itself, not at the drawn point.
                _brokenWallList.Add(new BrokenWallData(deadEnd, brokenWallSizeFinal));
                ++nbBrokenWalls;
            }
        }
        EnableTunnels();
        return nbBrokenWalls;
    }

    public int BreakSomeWallsAlongThePath(List<LatticePoint> path)
    {
        // Adds one broken wall at a random index of path and returns how many broken-wall entries
        // then lie on the path, the new one included.
        DisableTunnels();
        int nbBrokenWalls = 0;
        if (path == null || path.Count <= 0)
        {
            EnableTunnels();
            return 0;
        }

        foreach (var brokenWall in _brokenWallList)
        {
            if (path.Contains(brokenWall.LatticePoint))
            {
                ++nbBrokenWalls;
            }
        }
        
        // Random.Range with ints excludes its upper bound, and the lower bound 1 skips the first
        // element when the path has more. Example: 10 points with 2 broken walls gives Range(1,
        // 7), an index from 1 to 6; a one-point path gives Range(1, 2) = 1, then Min with 0 picks
        // index 0.
        int randomIndex = Mathf.Min(path.Count - 1, UnityEngine.Random.Range(1, Mathf.Max(2, path.Count - (1 + nbBrokenWalls))));
        // With int.MaxValue as MergeLength, any dead end whose region holds this wall gets a break
        // chance of 1/sqrt(about 2.1 billion) in BreakSomeWallsInDeadEnds.
        _brokenWallList.Add(new BrokenWallData(path[randomIndex], int.MaxValue));
        if (path[randomIndex] == Vector2Int.zero)
        {
            Debug.LogError("Pos 0 broken : " + randomIndex + " : " + nbBrokenWalls);
        }
        EnableTunnels();
        // The count is by entries, so two broken walls at one path point both count, plus one for
        // the wall just added.
        return nbBrokenWalls + 1;
    }

    /// <summary>
    /// Depth-first flood fill from start that never enters end, so points only reachable through
    /// end are left out; the result is visited.Find(true) over the visited grid, whose width by
    /// height size requires start to lie within 0..(width-1)*10 and 0..(height-1)*10.
    /// </summary>
    public List<LatticePoint> GetReachablePtsAvoidingEndPoint(LatticePoint start, LatticePoint end)
    {
        DisableTunnels();
        List<LatticePoint> path = new();
        bool[,] visited = new bool[_lattice.width, _lattice.height];
        void RecursivelyVisitFrom(LatticePoint p)
        {
            visited[p.Vector2Int.x / 10, p.Vector2Int.y / 10] = true;
            // path holds the current recursion chain: each point is appended on entry and removed
            // once all its neighbours are done.
            path.Add(p);

            var neighbours = GetReachableLatticePointsNeighbourOf(p);
            foreach (var neighbourPt in neighbours)
            {
                // end is skipped on every visit, so it stays unmarked and blocks passage through
                // it.
                if (neighbourPt == end || visited[neighbourPt.Vector2Int.x / 10, neighbourPt.Vector2Int.y / 10])
                    continue;

                RecursivelyVisitFrom(neighbourPt);
            }
            path.Remove(p);
        }
        RecursivelyVisitFrom(start);
        EnableTunnels();
        return visited.Find(true);
    }
    
    /// <summary>
    /// Lists distinct positive dead-end sizes for points reachable from start without crossing end,
    /// each measured against the collectible-free shortest path from start to end; with
    /// mustBeInSameArea, only points that AreInSameVisualArea places with end are measured. Sizes
    /// come back in first-found order, each once.
    /// </summary>
    public List<int> GetNiceDeadEndsSizes(LatticePoint start, LatticePoint end, bool mustBeInSameArea = true)
    {
        DisableTunnels();
        var latticePoints = GetReachablePtsAvoidingEndPoint(start, end);
        // An empty collectible list makes the path go from start to end with no forced stops.
        var path = FindShortestPath(start, end, new List<CollectibleData>());
        List<int> deadEndsSizes = new();
        foreach (var p in latticePoints)
        {
            if (p == end || 
                (mustBeInSameArea && !AreInSameVisualArea(p, end, path))
            )
                continue;

            // Points on the path give -1 and points with no off-path neighbour give 0, so the test
            // below keeps only side branches with at least one further cell.
            int size = GetDeadEndSize(p, path);
            if (start == new Vector2(3300, 1200))
            Debug.Log(p + " SZ : " + size);
            if (size > 0)
            {
                if (!deadEndsSizes.Contains(size))
                {
                    deadEndsSizes.Add(size);
                }
            }
        }
        EnableTunnels();
        return deadEndsSizes;
    }

    // the size of the end is limited by the path size between start and end
    // it checks end limited dead ends
    public int GetDeadEndSize(LatticePoint start, List<LatticePoint> path)
    {
        // Counts the points reachable from start without stepping onto path, then subtracts one
        // for start itself: a start with two further cells off the path gives 3 - 1 = 2, and a
        // start on the path gives 0 - 1 = -1. The walk passes withTunnels false, so adjacent
        // tunnel pairs are never crossed here, whatever the tunnel flag.
        DisableTunnels();
        int pointSearched = 0;

        bool[,] visited = new bool[_lattice.width, _lattice.height];
        void RecursivelyVisitFrom(LatticePoint p)
        {
            // Path points are tested before marking, so they are never counted and the walk stops
            // at them.
            if (path.Contains(p))
            {
                return;
            }
            visited[p.Vector2Int.x / 10, p.Vector2Int.y / 10] = true;
            ++pointSearched;
            var neighbours = GetReachableLatticePointsNeighbourOf(p, false);
            foreach (var neighbourPt in neighbours)
            {
                if (visited[neighbourPt.Vector2Int.x / 10, neighbourPt.Vector2Int.y / 10])
                    continue;

                RecursivelyVisitFrom(neighbourPt);
            }
        }
        RecursivelyVisitFrom(start);
        EnableTunnels();
        return pointSearched - 1;
    }

    /// <summary>
    /// Flood fills from entry while avoiding dead ends and the ring of cells beside them, and
    /// reports whether end was reached; blockingPoints are exempt from that avoidance, so cells of
    /// the passed path stay walkable. If entry is itself avoided, nothing is visited and the result
    /// is false.
    /// </summary>
    public bool AreInSameVisualArea(LatticePoint entry, LatticePoint end, List<LatticePoint> blockingPoints)
    {
        DisableTunnels();
        var extendedBlockingPoints = GetExtendedDeadEnds(blockingPoints);
        List<LatticePoint> pointsInArea = new();
        bool[,] visited = new bool[_lattice.width, _lattice.height];
        void RecursivelyVisitFrom(LatticePoint p)
        {
            if (extendedBlockingPoints.Contains(p))
            {
                return;
            }
            visited[p.Vector2Int.x / 10, p.Vector2Int.y / 10] = true;
            pointsInArea.Add(p);

            var neighbours = GetReachableLatticePointsNeighbourOf(p);
            foreach (var neighbourPt in neighbours)
            {
                if (visited[neighbourPt.Vector2Int.x / 10, neighbourPt.Vector2Int.y / 10])
                    continue;

                RecursivelyVisitFrom(neighbourPt);
            }
        }
        RecursivelyVisitFrom(entry);
        bool containsEnd = pointsInArea.Contains(end);
        EnableTunnels();
        return containsEnd;
    }

    /// <summary>
    /// A walls entry is a dead end when exactly one of its flags, ignoring those facing off the
    /// lattice, is true and no tunnel starts or ends at it. Example: a point at x 0, y 20 with west
    /// and north true and east and south false counts only north, so it is a dead end.
    /// </summary>
    public List<LatticePoint> GetDeadEnds()
    {
        DisableTunnels();

        var deadEnds = new List<LatticePoint>();
        foreach (var wall in _lattice.walls)
        {
            int nbNeigbours = 0;
            var p = wall.Key;
            for (int i = 0; i < wall.Value.Length; ++i)
            {
                if ((i == 0 && p.Vector2Int.x == 0) || (i == 1 && p.Vector2Int.y == 0) ||
                    (i == 2 && p.Vector2Int.x == _lattice.width * 10) || (i == 3 && p.Vector2Int.y == _lattice.height * 10))
                    continue;

                if (wall.Value[i])
                    ++nbNeigbours;
            }
            bool isDeadEnd = nbNeigbours == 1 && !_tunnelList.Any(t => t.PointStart == p || t.PointEnd == p);
            if (isDeadEnd)
            {
                deadEnds.Add(p);
            }
        }

        EnableTunnels();
        return deadEnds;
    }

    /// <summary>
    /// Dead ends plus one ring of edge-sharing cells around them; excludedPoints are removed from
    /// the dead ends, and neither they nor tunnel endpoints enter the added ring.
    /// </summary>
    public List<LatticePoint> GetExtendedDeadEnds(List<LatticePoint> excludedPoints)
    {
        List<LatticePoint> deadEnds = GetDeadEnds();
        ExtendDeadEndList(deadEnds, excludedPoints, 1);
        return deadEnds;
    }
    private void ExtendDeadEndList(List<LatticePoint> deadEndPoints, List<LatticePoint> excludedPoints, int extraDepth = 1)
    {
        // Flattens every tunnel into its two endpoints.
        var tunnelPoints = _tunnelList.Convert(t => new List<LatticePoint> { t.PointStart, t.PointEnd }).FlattenList();
        deadEndPoints.RemoveAll(d => excludedPoints.Contains(d));
        // The ring is built from the list as it stands after the removal and is fully materialised
        // by ToList before AddRange, so added cells do not grow a further ring.
        deadEndPoints.AddRange(deadEndPoints.Convert(d => GetCellsSharingAnEdgeWith(d.Vector2Int)
            .Convert(v => new LatticePoint(v.x, v.y)))
            .FlattenList().Distinct().ToList().FindAll(p =>
            !deadEndPoints.Contains(p) &&
            !tunnelPoints.Contains(p) && 
            !excludedPoints.Contains(p)
        ));
    }

    /// <summary>
    /// Keeps dead ends that a BFS reaches from start and that are either end itself or make the
    /// point-restricted FindShortestPath from start to end, given a list holding only that dead
    /// end, return null. BFS to start itself returns an empty list, not null, so a dead end at
    /// start passes the first test.
    /// </summary>
    public List<LatticePoint> GetDeadEndsAvoidingEndPoint(LatticePoint start, LatticePoint end)
    {
        return GetDeadEnds().FindAll(p =>
            FindShortestPath(start, p) != null &&
            (p == end || FindShortestPath(start, end, new List<LatticePoint> { p }) == null)
        );
    }

    
    /// <summary>
    /// row is x/10 and col is y/10; the method returns the up to four axis neighbours whose indices
    /// stay within 0..width-1 and 0..height-1, scaled back by 10. Example: (0,0) on a 3 by 3
    /// lattice gives (10,0) and (0,10).
    /// </summary>
    private List<Vector2Int> GetCellsSharingAnEdgeWith(Vector2Int v)
    {

        int row = v.x / 10;
        int col = v.y / 10;
        var res = new List<Vector2Int>();

        if (row > 0)
        {
            res.Add(new Vector2Int(10 * (row - 1), 10 * col));
        }

        if (col > 0)
        {
            res.Add(new Vector2Int(10 * row, 10 * (col - 1)));
        }

        if (row < _lattice.width - 1)
        {
            res.Add(new Vector2Int(10 * (row + 1), 10 * col));
        }

        if (col < _lattice.height - 1)
        {
            res.Add(new Vector2Int(10 * row, 10 * (col + 1)));
        }

        return res;
    }

    // Find the neighbours LatticePoints of p.
    public List<LatticePoint> GetLatticePointsNeighbourOf(LatticePoint p)
    {
        // Ignores walls: returns the grid points 10 units away on each axis within 0..(width-1)*10
        // and 0..(height-1)*10, so points at width*10 or height*10 are never returned even though
        // OpenAWay creates entries there.
        var neighbours = new List<LatticePoint>();

        int x = p.Vector2Int.x;
        int y = p.Vector2Int.y;

        if (x >= 10) neighbours.Add(new LatticePoint(x - 10, y));
        if (y >= 10) neighbours.Add(new LatticePoint(x, y - 10));
        if (x < _lattice.width * 10 - 10) neighbours.Add(new LatticePoint(x + 10, y));
        if (y < _lattice.height * 10 - 10) neighbours.Add(new LatticePoint(x, y + 10));

        return neighbours;
    }

    // Find the neighbours LatticePoints of p such as p.LatticePoint and neighbour.LatticePoint are not separated by a wall and not separated by a tunnel
    public List<LatticePoint> GetReachableLatticePointsNeighbourOf(LatticePoint p, bool withTunnels = true)
    {
        // A neighbour is reachable when ExistsAWay finds an open flag and either tunnels are
        // requested and not disabled, or the pair is not a tunnel in either direction; so with
        // tunnels disabled, or withTunnels false, an adjacent tunnel pair is refused even when its
        // flag is open.
        var neighbours = GetLatticePointsNeighbourOf(p);
        var reachableNeighbours = new List<LatticePoint>();
        foreach (var neighboursPt in neighbours)
        {
            if (ExistsAWay(p.Vector2Int, neighboursPt.Vector2Int) && (withTunnels && !_temporarlyDisableTunnels || !_tunnelList.Any(t => (t.PointStart == p && t.PointEnd == neighboursPt || t.PointStart == neighboursPt && t.PointEnd == p))))
            {
                reachableNeighbours.Add(neighboursPt);
            }
        }

        return reachableNeighbours;
    }

    public List<LatticePoint> GetReachableLatticePointsWithinDepth(LatticePoint p, int targetDepth)
    {
        // Depth-first walk from p that stops descending after targetDepth steps along the
        // recursion chain; each point is listed once, at its first visit, and targetDepth 0
        // returns only p. The depth counted is that of the recursion chain, not the shortest
        // distance.
        DisableTunnels();
        List<LatticePoint> reachableLatticePoints = new() { p };
        void RecursivelyGetReachableLatticePointsFrom(LatticePoint latticePt, int currentDepth)
        {
            if (currentDepth >= targetDepth)
            {
                return;
            }
            foreach (var pt in GetReachableLatticePointsNeighbourOf(latticePt))
            {
                if (reachableLatticePoints.Contains(pt))
                    continue;

                reachableLatticePoints.Add(pt);
                RecursivelyGetReachableLatticePointsFrom(pt, currentDepth + 1);
            }
        }
        RecursivelyGetReachableLatticePointsFrom(p, 0);
        EnableTunnels();
        return reachableLatticePoints;
    }

    public LatticePoint GetRandomLatticePoint()
    {
        // Integer Random.Range excludes the upper bound, so indices run 0..width-1 and
        // 0..height-1, the same grid GetLatticePointsNeighbourOf walks.
        int x = UnityEngine.Random.Range(0, _lattice.width);
        int y = UnityEngine.Random.Range(0, _lattice.height);
        return new LatticePoint(10 * x, 10 * y);
    }

    /// <summary>
    /// Finds the (a) shortest path available from start to end if it exists, an empty list otherwise.
    /// </summary>
    public List<LatticePoint> FindShortestPath(LatticePoint start, LatticePoint end, List<CollectibleData> collectibleDatas)
    {
        // Checks reachability with GetDepthFromPoint first, then builds the path backwards from
        // end: each round either reaches a not-yet-visited collectible start via BFS or heads
        // toward start through the point-restricted overload, until the last point is start. The
        // list is then reversed to run from start to end with both included; any failed step
        // returns an empty list.
        DisableTunnels();
        List<LatticePoint> shortestPath = new();
        var pts = GetDepthFromPoint(start).Convert(p => p.LatticePoint);


        if (!pts.Contains(end))
        {
            Debug.LogWarning($"no way to go to {end}");
            EnableTunnels();
            return shortestPath; //if not completely explored graph, then might not have found a way when there's one
        }

        List<DepthLatticePoint> depthLatticePoints = GetDepthFromPath(start, end);
        shortestPath.Add(end);

        while (shortestPath[^1] != start)
        {
            DepthLatticePoint mustCrossLatticePoint = default;
            // With collectibles, the target is the first depth point that is some collectible's
            // StartPoint, lies on multiples of 10 on both axes and is not yet on the path.
            if (collectibleDatas != null && collectibleDatas.Count > 0)
            {
                // latticePoint.Vector2Int % 10 == 0 and not LatticePoint == LatticePoint to avoid tunnel/broke wall selection
                mustCrossLatticePoint = depthLatticePoints.Find(p => collectibleDatas.Convert(i => i.StartPoint).Contains(p.LatticePoint) && p.LatticePoint.Vector2Int.x % 10 == 0 && p.LatticePoint.Vector2Int.y % 10 == 0 && !shortestPath.Contains(p.LatticePoint));
                if (mustCrossLatticePoint != default && shortestPath.Contains(mustCrossLatticePoint.LatticePoint))
                {
                    mustCrossLatticePoint = default;
                }
            }
            // Without a forced stop the point-restricted overload heads toward start within the
            // depth points; with one, BFS reaches that collectible first and later rounds continue
            // from it.
            var nextSteps = mustCrossLatticePoint == default ? FindShortestPath(shortestPath[^1], start, depthLatticePoints.Convert(p => p.LatticePoint)) : FindShortestPath(shortestPath[^1], mustCrossLatticePoint.LatticePoint);
            if (nextSteps == null)
            {
                EnableTunnels();
                return new();
            }
            shortestPath.AddRange(nextSteps);
        }
        shortestPath.Reverse();
        EnableWalls();
        EnableTunnels();
        return shortestPath;
    }

    /// <summary>
    /// Finds the (a) shortest path available from start to end in pts if it exists, simple path created by this function, start excluded, null otherwise.
    /// </summary>
    public List<LatticePoint> FindShortestPath(LatticePoint start, LatticePoint end, List<LatticePoint> pts)
    {
        // Returns null straight away when any point in pts carries a broken wall and is a
        // reachable neighbour of start or end. Otherwise GoToEnd steps from start to a point in
        // pts within 10 units that is also the first BFS step toward end, or straight to end when
        // none exists and end is adjacent, then recurses on the points reachable from that step.
        // The result excludes start and is null unless its last point is end.
        List<LatticePoint> shortestPath = new();

        // if there is a broken wall between start and end we consider there is no way
        if (pts.Find(p => !shortestPath.Contains(p) && _brokenWallList.Exists(b => b.LatticePoint == p) && (GetReachableLatticePointsNeighbourOf(p).Contains(start) || GetReachableLatticePointsNeighbourOf(p).Contains(end))) != default)
        {
            return null;
        }

        void GoToEnd(LatticePoint point)
        {
            var otherWayPoint = pts.Find(p => !shortestPath.Contains(p) && (Vector2.Distance(point, p) <= 10f) && p != end && p == FindShortestPath(point, end)?.FirstOrDefault());
            var latticePoint = (otherWayPoint == default && GetReachableLatticePointsNeighbourOf(point).Contains(end) ? end : otherWayPoint);
            if (!shortestPath.Contains(latticePoint))
                shortestPath.Add(latticePoint);

            var child = otherWayPoint == default ? new List<LatticePoint>() : GetDepthFromPoint(otherWayPoint).Convert(p => p.LatticePoint);
            if (otherWayPoint != default && child.Contains(end))
            {
                // The child search runs over every point GetDepthFromPoint reaches from
                // otherWayPoint, and the child's own copy of otherWayPoint is skipped when
                // appending.
                foreach (var childSolution in FindShortestPath(otherWayPoint, end, child) ?? new List<LatticePoint>())
                {
                    if (!childSolution.Equals(otherWayPoint))
                        shortestPath.Add(childSolution);
                }
            }
        }

        GoToEnd(start);

        if (shortestPath[^1] != end)
        {
            return null;
        }
        return shortestPath;
    }

    /// <summary>
    /// Breadth-first search from p1 to p2 over reachable neighbours; cameFrom is walked back from
    /// p2 to give a path that excludes p1 and includes p2, an empty list when p1 equals p2, and
    /// null when p2 is never reached. Adjacent tunnel pairs are crossed only while tunnels are not
    /// disabled.
    /// </summary>
    public List<LatticePoint> FindShortestPath(LatticePoint p1, LatticePoint p2)
    {
        // Initialize data structures
        Queue<LatticePoint> queue = new Queue<LatticePoint>();
        Dictionary<LatticePoint, LatticePoint> cameFrom = new Dictionary<LatticePoint, LatticePoint>();
        Dictionary<LatticePoint, float> distance = new Dictionary<LatticePoint, float>();

        // Initialize BFS
        queue.Enqueue(p1);
        distance[p1] = 0;

        // Perform BFS
        while (queue.Count > 0)
        {
            LatticePoint current = queue.Dequeue();

            // Stop when reaching the target point
            if (current.Equals(p2))
            {
                break;
            }

            // Explore neighbors
            List<LatticePoint> neighbors = GetReachableLatticePointsNeighbourOf(current);
            foreach (LatticePoint neighbor in neighbors)
            {
                if (!distance.ContainsKey(neighbor))
                {
                    queue.Enqueue(neighbor);
                    // distance doubles as the visited set; each step adds |dx+dy|, which is 10
                    // between grid neighbours, so a point three steps out holds 30.
                    distance[neighbor] = distance[current] + Mathf.Abs(current.Vector2Int.x - neighbor.Vector2Int.x + current.Vector2Int.y - neighbor.Vector2Int.y);
                    cameFrom[neighbor] = current;
                }
            }
        }

        // Reconstruct path
        List<LatticePoint> path = new List<LatticePoint>();
        LatticePoint curr = p2;
        while (!curr.Equals(p1))
        {
            if (!cameFrom.ContainsKey(curr))
                return null;
            path.Add(curr);
            curr = cameFrom[curr];
        }
        path.Reverse();

        return path;
    }

    /// <summary>
    /// Counts runs of movement in one direction: a step between differing consecutive points adds
    /// one when its sign vector differs from the previous run's. Example:
    /// (0,0),(10,0),(20,0),(20,10) gives directions (1,0),(1,0),(0,1), so 2. Null or empty gives
    /// -1, a single point 0, and repeated points are skipped without resetting the direction.
    /// </summary>
    public int CountNbSwipes(List<LatticePoint> lpList)
    {
        if(lpList == null || lpList.Count <= 0)
        {
            return -1;
        }
        int nbSwipes = 0;
        LatticePoint lpPrevious = lpList[0];
        Vector2Int lastDirection = Vector2Int.zero;
        foreach(var lp in lpList)
        {
            int dX = Mathf.Abs(lp.Vector2Int.x - lpPrevious.Vector2Int.x);
            int dY = Mathf.Abs(lp.Vector2Int.y - lpPrevious.Vector2Int.y);
            Vector2Int direction = new Vector2Int(Math.Sign(lp.Vector2Int.x - lpPrevious.Vector2Int.x), Math.Sign(lp.Vector2Int.y - lpPrevious.Vector2Int.y));
            if ((dX > 0 || dY > 0) && direction != lastDirection)
            {
                ++nbSwipes;
                lastDirection = direction;
            }
            lpPrevious = lp;
            
        }

        return nbSwipes;
    }

    /// <summary>
    /// Null collectibles become an empty list, so the path goes straight to end; the path, empty
    /// when end is unreachable, is handed to ShortestPathStats.SetPath together with this explorer.
    /// </summary>
    public ShortestPathStats GetSolutionStats(LatticePoint start, LatticePoint end, List<CollectibleData> collectibleDatas)
    {
        if (collectibleDatas == null)
            collectibleDatas = new();

        var pathList = FindShortestPath(start, end, collectibleDatas);
        ShortestPathStats shortestPathStats = new();
        shortestPathStats.SetPath(this, pathList);

        return shortestPathStats;
    }
    
    /// <summary>
    /// Depth-first enumeration of simple paths from nextPoint to endPoint: path.visitedPoints holds
    /// the chain so far, starting with the first nextPoint, and each time a neighbour is endPoint a
    /// copy of that chain, without endPoint, is recorded. The walk does not continue past endPoint,
    /// and the number of paths grows quickly with the number of open loops.
    /// </summary>
    public List<PathMaze> FindAllPaths(LatticePoint nextPoint, LatticePoint endPoint, PathMaze path = null)
    {
        if (path == null)
        {
            List<LatticePoint> visitedPoints = new List<LatticePoint>() { nextPoint };
            path = new PathMaze(visitedPoints);
        }

        List<PathMaze> pathList = new();
        var neighbours = GetReachableLatticePointsNeighbourOf(nextPoint);

        // Loop on visitable points
        foreach (var nextLatticePoint in neighbours)
        {
            if(nextLatticePoint == endPoint)
            {
                // Path to finish
                var endPath = new PathMaze(path.visitedPoints);
                pathList.Add(endPath);
            }
            else
            {
                // Check if we already visited the point to avoid loop
                if (!path.visitedPoints.Contains(nextLatticePoint))
                {
                    // Make a child path
                    var checkedPoints = new List<LatticePoint>(path.visitedPoints);
                    checkedPoints.Add(nextLatticePoint);
                    PathMaze visitedPath = new PathMaze(checkedPoints);

                    // Launch the next level of point to catch the end and the others points
                    var childPathList = FindAllPaths(nextLatticePoint, endPoint, visitedPath);
                    pathList.AddRange(childPathList);
                }
            }
        }

        return pathList;
    }

    /// <summary>
    /// Appends endPoint to each enumerated chain before counting swipes and returns the smallest
    /// count; when no path exists, Min on the empty list throws InvalidOperationException.
    /// </summary>
    public int FindMinSwipeNumber(LatticePoint startPoint, LatticePoint endPoint)
    {
        List<int> swipeNumbers = new List<int>();

        var pathList = FindAllPaths(startPoint, endPoint);

        // Look at the maze path solutions
        foreach (var path in pathList)
        {
            // Count the min swipe number
            int swipeCount = CountNbSwipes(new List<LatticePoint>(path.visitedPoints) { endPoint });

            // Add to pathSwipeNumbers
            swipeNumbers.Add(swipeCount);
        }

        int minSwipeNumber = swipeNumbers.Min();
        return minSwipeNumber;
    }
    /// <summary>
    /// Scores each enumerated path as its visited points, plus one for endPoint, plus
    /// FindOptimalPath's value for those points, and returns the smallest score; Min throws when
    /// there is no path.
    /// </summary>
    public int FindMinTilesNumber(LatticePoint startPoint, LatticePoint endPoint)
    {
        List<int> tileNumbers = new List<int>();

        var pathList = FindAllPaths(startPoint, endPoint);

        // Look at the maze path solutions
        foreach (var path in pathList)
        {
            // Count the tiles + wall tiles
            int tileCount = path.visitedPoints.Count + 1 + FindOptimalPath(path.visitedPoints);

            // Add to tileNumbers
            tileNumbers.Add(tileCount);
        }

        int minTilesNumber = tileNumbers.Min();
        return minTilesNumber;
    }
    
    // Find the cost of availability
    public List<DepthLatticePoint> GetDepthFromPath(LatticePoint startPoint, LatticePoint endPoint)
    {
        // Marks every reachable point with its fewest-steps depth from startPoint: the recursion
        // re-enters a point whenever it arrives with a smaller depth than marked, so early long
        // detours get corrected. An entry is added per accepted depth unless Contains already
        // finds it, so a point can appear with several depths; the endPoint entries at minimum
        // depth are then linked through ExtraPoint.
        int width = _lattice.width;
        int height = _lattice.height;

        // Sized (width+1) by (height+1) so indices up to width and height, the span OpenAWay
        // covers, fit; int.MaxValue means not yet reached.
        int[,] marked = new int[width + 1, height + 1];
        for (int i = 0; i <= width; i++)
            for (int j = 0; j <= height; j++)
                marked[i, j] = int.MaxValue;
        List<DepthLatticePoint> latticePoints = new();

        // Recursivity allow to find the min number of swipes to every grid point
        void RecursivelyMarkDepthFrom(LatticePoint point, int depth)
        {
            // Get the index of the wall cell
            int index_x = point.Vector2Int.x / 10;
            int index_y = point.Vector2Int.y / 10;

            if (marked[index_x, index_y] <= depth)
            {
                return;
            }

            DepthLatticePoint depthLatticePoint = new DepthLatticePoint(point, depth);
            if (!latticePoints.Contains(depthLatticePoint))
            {
                latticePoints.Add(depthLatticePoint);
            }

            marked[index_x, index_y] = depth;
            var neighbours = GetReachableLatticePointsNeighbourOf(point);
            foreach (var neighbour in neighbours)
                RecursivelyMarkDepthFrom(neighbour, depth + 1);
        }

        // Use point to find the number of swipes to reach this point
        RecursivelyMarkDepthFrom(startPoint, 0);

        var endList = latticePoints.Where(p => p.LatticePoint.Equals(endPoint)).ToList();
        var zeroDepth = endList.Where(p => p.Depht == 0).ToList();
        // A zero-depth entry for endPoint means endPoint is startPoint; otherwise the minimum is
        // taken, which throws when endPoint was never reached and endList is empty.
        var minDepth = zeroDepth.Count <= 0 ? endList.Min(p => p.Depht) : 0;
        var minList = endList.Where(p => p.Depht == minDepth).ToList();

        // Check if there is another LatticePoint on the same lattice, for ex: (20,20)
        int nbMinList = minList.Count;
        // Each consecutive pair of minimum-depth entries points at each other, so with three
        // entries the middle one ends up pointing at the third.
        if (nbMinList >= 2)
        {
            for (int i = 0; i < nbMinList - 1; i++)
            {
                var item = minList[i];
                var otherItem = minList[i + 1];

                item.LatticePoint.ExtraPoint = otherItem.LatticePoint;
                otherItem.LatticePoint.ExtraPoint = item.LatticePoint;
            }
        }

        return latticePoints;
    }

    /// <summary>
    /// Same depth marking as GetDepthFromPath but bounded by depthMax and without singling out an
    /// end; afterwards any zero-depth entry other than startPoint is set to -1.
    /// </summary>
    public List<DepthLatticePoint> GetDepthFromPoint(LatticePoint startPoint, int depthMax = 100000)
    {
        int width = _lattice.width;
        int height = _lattice.height;

        int[,] marked = new int[width + 1, height + 1];
        for (int i = 0; i <= width; i++)
            for (int j = 0; j <= height; j++)
                marked[i, j] = int.MaxValue;
        List<DepthLatticePoint> latticePoints = new();

        // Recursivity allow to find the min number of swipes to every grid point
        void RecursivelyMarkDepthFrom(LatticePoint point, int depth)
        {
            // depthMax is inclusive: with depthMax 2, points two steps away are marked and points
            // three steps away are not.
            if (depth > depthMax)
            {
                return;
            }

            // Get the index of the wall cell
            int index_x = point.Vector2Int.x / 10;
            int index_y = point.Vector2Int.y / 10;

            if (marked[index_x, index_y] <= depth)
            {
                return;
            }

            DepthLatticePoint depthLatticePoint = new DepthLatticePoint(point, depth);
            if (!latticePoints.Contains(depthLatticePoint))
            {
                latticePoints.Add(depthLatticePoint);
            }

            marked[index_x, index_y] = depth;
            var neighbours = GetReachableLatticePointsNeighbourOf(point);
            foreach (var neighbour in neighbours)
                RecursivelyMarkDepthFrom(neighbour, depth + 1);
        }

        // Use point to find the number of swipes to reach this point
        RecursivelyMarkDepthFrom(startPoint, 0);

        //possible problems if unexplored points : setting depth to 0 for no point.
        foreach (var v in latticePoints)
        {
            if (v.Depht == 0 && !v.LatticePoint.Equals(startPoint))
            {
                v.Depht = -1;
            }
        }

        return latticePoints;
    }

    /// <summary>
    /// The flag lives on the entry of the smaller corner of the two points: a move with equal x
    /// reads flag 3, any other flag 2. Example: (20,30) to (20,40) reads walls[(20,30)][3], and
    /// (30,20) to (20,20) reads walls[(20,20)][2]. It returns false whenever the walls-disabling
    /// flag is set or that entry is missing.
    /// </summary>
    public bool ExistsAWay(Vector2Int c1, Vector2Int c2)
    {
        var wallIndex = new KeyValuePair<int, int>(Mathf.Min(c1.x, c2.x), Mathf.Min(c1.y, c2.y));
        return _temporarlyDisableWalls || !_lattice.walls.ContainsKey(new LatticePoint(wallIndex.Key, wallIndex.Value)) ? false : _lattice.walls[new LatticePoint(wallIndex.Key, wallIndex.Value)][c1.x == c2.x ? 3 : 2];
    }

    /// <summary>
    /// Gives each grid point between the lattice's min and max bounds an id of 1 plus the last
    /// index, in the list RecursivelyGetReachableLatticePointsFrom returns for that point, of an
    /// entry AreTheyDiag matches with it. When broken walls exist, points 20 units diagonally off
    /// the centre are pre-seeded with id 0, and TryAdd keeps whichever assignment comes first.
    /// </summary>
    public Dictionary<LatticePoint, int> GetDistinctAreasIds()
    {
        DisableTunnels();
        int areaId = 1;
        int maxIdPoint = (_lattice.width + 1) * (_lattice.height + 1);
        Dictionary<LatticePoint, int> areaIds = new();

        Vector2Int minPos = this.Lattice.GetMinBound();
        Vector2Int maxPos = this.Lattice.GetMaxBound();

        // Add the points position
        List<LatticePoint> dictionaryPoints = new();
        for (int x = minPos.x; x <= maxPos.x; x = x + 10)
        {
            for (int y = minPos.y; y <= maxPos.y; y = y + 10)
            {
                LatticePoint p = new LatticePoint(x, y);
                dictionaryPoints.Add(p);
            }
        }

        if (this.BrokenWalls != null && this.BrokenWalls.Count > 0)
        {
            int nbBrokenWalls = this.BrokenWalls.Count;
            // Adds a broken wall along the start-to-end path, then RemoveRange cuts the list back
            // to its earlier count, removing what was appended.
            BreakSomeWallsAlongThePath(FindShortestPath(Lattice.start, Lattice.end));
            this.BrokenWalls.RemoveRange(nbBrokenWalls, this.BrokenWalls.Count - nbBrokenWalls);

            Vector2Int center = Lattice.GetCenter;
            int c = 20;
            var centerZone = new List<Vector2Int>
            { 
                new Vector2Int(center.x-c, center.y-c),
                new Vector2Int(center.x+c, center.y-c),
                new Vector2Int(center.x-c, center.y+c),
                new Vector2Int(center.x+c, center.y+c), 
            };

            foreach (var el in centerZone)
            {
                if(dictionaryPoints.Any(p => p.Vector2Int == el))
                {
                    areaIds.Add(new LatticePoint(el), 0);
                    ++areaId;
                }
            }
        }

        // Roll over dictionary points
        foreach (var pt in dictionaryPoints)
        {
            // FindLastIndex gives -1 when nothing matches, which makes the id 0, the same id as
            // the pre-seeded centre points.
            var area = 1 + RecursivelyGetReachableLatticePointsFrom(pt).FindLastIndex(p => p.Vector2Int.AreTheyDiag(pt.Vector2Int));
            var areaIsReachableOnCross = RecursivelyGetReachableLatticePointsFrom(pt).FindAll(p => p.Vector2Int.AreTheyDiag(pt.Vector2Int));

            // An id at or above (width+1)*(height+1) leaves the point without an entry.
            if (area >= maxIdPoint)
            {
                ++areaId;
            }
            else
            {
                if (areaIds.All(c => c.Value != area))
                {
                    areaIds.TryAdd(pt, area);
                    ++areaId;
                    // The point's DiagVector2Int takes the same id when it is among the matched
                    // entries; TryAdd leaves it unchanged if it already has one.
                    if (areaIsReachableOnCross.Any(c => c.Vector2Int == pt.DiagVector2Int))
                    {
                        areaIds.TryAdd(new LatticePoint(pt.DiagVector2Int), area);
                    }
				}
                else
                {
                    areaIds.TryAdd(pt, areaIds[areaIds.First(d => d.Value == area).Key]);
                }
            }
        }

        EnableTunnels();
        return areaIds;
    }

    /// <summary>
    /// areaSize[i] holds how many points carry id i for 1..max, with index 0 left at 0, and
    /// areaVar[i-1] holds the absolute gap between that count and a mean equal to the id-0 count
    /// plus the id 1..max counts, divided by max. max is read before the tunnel step, so an id
    /// max+1 written there is not counted.
    /// </summary>
    public (float[], float[]) GetDistinctAreasSizeAndVar()
    {
        var areaIds = GetDistinctAreasIds();
        
        int max = areaIds.Max(i => i.Value);
        // With tunnels, ids 1..max+1 are written at points on an ellipse around the first tunnel's
        // start, overwriting or adding entries; its radii are Lattice.width and Lattice.height,
        // not multiplied by 10.
        if (Tunnels != null && Tunnels.Count > 0)
        {
            for (int i = 1; i <= max + 1; ++i)
            {
                // The divisor uses integer division: with max 3, (max+1)/2 is 2, so i = 1, 2, 3, 4
                // give angles of pi/2, pi, 3pi/2 and 2pi.
                var pis = Mathf.PI * ((float)i / (float)((max + 1) / 2));
                var xFact = 1f;
                var yFact = 1f;
                // Only a cosine of exactly 0 takes this branch, keeping both factors at 1; when
                // |cos| exceeds 0.8 the x radius grows by 15 percent.
                if (Mathf.Abs(Mathf.Cos(pis)) <= 0)
                {
                    xFact = 1f;
                    yFact = 1f;
                } else if (Mathf.Abs(Mathf.Cos(pis)) > 0.8)
                {
                    xFact = 1.15f;
                }
                // Truncation to int means these points need not lie on multiples of 10.
                areaIds[new LatticePoint(Tunnels[0].PointStart.Vector2Int.x - (int)(this.Lattice.width * Mathf.Cos(pis) * xFact), (int)(this.Lattice.height * Mathf.Sin(pis) * yFact) + Tunnels[0].PointStart.Vector2Int.y)] = i;
            }
        }
        
        float _area = areaIds.Where(a => a.Value == 0).Count();
        float[] areaSize = new float[max + 1];
        for (int i = 1; i <= max; ++i)
        {
            if (areaIds.Any(a => a.Value == i))
            {
                float n = areaIds.Where(a => a.Value == i).Count();
                areaSize[i] = n;
                _area += n;
            }
        }

        float _var = 0;
        float[] areaVar = new float[max];
        for (int i = 1; i < max + 1; ++i)
        {
            float n = 0;
            if (areaIds.Any(a => a.Value == i))
            {
                // _area / max is float division: with max 4 and 20 counted points the mean is 5,
                // so an area of 7 points gives a gap of 2.
                n = Math.Abs(areaIds.Where(a => a.Value == i).Count() - _area / max);
            }
            areaVar[i - 1] = n;
            _var += n;
        }

        return (areaVar, areaSize);
    }
    

    /// <summary>
    /// Logs size and gap figures like GetDistinctAreasSizeAndVar, with differences: the ellipse has
    /// no x stretch and stops at id max, and areaVar also covers id 0 at index 0. It adds and trims
    /// a broken wall along the start-to-end path the same way GetDistinctAreasIds does.
    /// </summary>
    public void DisplayDebugVar()
	{
        var areaIds = GetDistinctAreasIds();

        int nbBrokenWalls = this.BrokenWalls.Count;
        BreakSomeWallsAlongThePath(FindShortestPath(Lattice.start, Lattice.end));
        this.BrokenWalls.RemoveRange(nbBrokenWalls, this.BrokenWalls.Count - nbBrokenWalls);
        int max = areaIds.Max(i => i.Value);
        for (int i = 1; i <= max && Tunnels.Count > 0; ++i)
        {
            float pis = Mathf.PI * ((float)i / (float)((max + 1) / 2));
            areaIds[new LatticePoint(Tunnels[0].PointStart.Vector2Int.x - (int)(this.Lattice.width * Mathf.Cos(pis)), (int)(this.Lattice.height * Mathf.Sin(pis)) + Tunnels[0].PointStart.Vector2Int.y)] = i;
        }

        float _area = areaIds.Where(a => a.Value == 0).Count();
        float[] areaSize = new float[max + 1];
        for (int i = 1; i <= max; ++i)
        {
            if (areaIds.Any(a => a.Value == i))
            {
                float n = areaIds.Where(a => a.Value == i).Count();
                areaSize[i] = n;
                _area += n;
            }
        }

        float _var = 0;
        float[] areaVar = new float[max + 1];
        for (int i = 0; i < max + 1; ++i)
        {
            float n = 0;
            if (areaIds.Any(a => a.Value == i))
            {
                n = Math.Abs(areaIds.Where(a => a.Value == i).Count() - _area / max);
            }

            areaVar[i] = n;
            _var += n;
        }
        // Each logged line lists max+1 values, index 0 first.
        string res = " Size : _area / max : " + _area/ max + " var ";
        for (int i = 0; i < max+1; ++i)
        {
            res += areaSize[i] + "; ";
        }
        Debug.Log(res);
        res = "Var : _var / max : " + _var/max + " var ";
		for (int i = 0; i < max + 1; ++i)
		{
            res += areaVar[i] + "; ";

        }
		Debug.Log(res);
    }

    /// <summary>
    /// Keeps reachable neighbours whose direction, from Atan2 in degrees with 0 along +x and 90
    /// along +y, lies within maxAngleDeviation of angle by DeltaAngle's wrapped difference; returns
    /// null when none qualify. Example: angle 90 with deviation 45 keeps only the neighbour 10
    /// units up in y.
    /// </summary>
    public LatticePoint GetReachableNeighbourLatticePointAtAngle(LatticePoint point, float angle, float maxAngleDeviation)
    {
        List<LatticePoint> alignedPoints = GetReachableLatticePointsNeighbourOf(point).FindAll(p => Mathf.Abs(Mathf.DeltaAngle(Mathf.Atan2(p.Vector2Int.y - point.Vector2Int.y, p.Vector2Int.x - point.Vector2Int.x) * Mathf.Rad2Deg, angle)) <= maxAngleDeviation);
        if (alignedPoints.Count <= 0)
        {
            return null;
        }
        var closestAngle = float.MaxValue;
        // The sort key is the constant float.MaxValue, so the stable OrderByDescending keeps list
        // order; the predicate accepts a candidate whose deviation is 0 or below the smallest
        // deviation recorded so far, updating closestAngle as it runs.
        return alignedPoints.OrderByDescending(p => closestAngle).LastOrDefault(p =>
        {
            float angleDist = Mathf.Abs(Mathf.DeltaAngle(Mathf.Atan2(p.Vector2Int.y - point.Vector2Int.y, p.Vector2Int.x - point.Vector2Int.x) * Mathf.Rad2Deg, angle));
            if (angleDist == 0)
            {
                closestAngle = angleDist;
                return true;
            }
            else if (angleDist < closestAngle)
            {
                closestAngle = angleDist;
                return true;
            }
            return false;
        });
    }

    /// <summary>
    /// Turns each walls entry's true flags into LatticeEdge records, -1 for flags 0 and 2 and 90
    /// for flags 1 and 3. Interior points pair flag 0 with (x, y+10), flag 1 with (x-10, y), flag 2
    /// with (x, y-10) and flag 3 with (x+10, y); border points pair with points on the opposite
    /// side of the lattice instead.
    /// </summary>
    public List<LatticeEdge> GetManifoldEdges()
    {
        var edges = new List<LatticeEdge>();
        var walls = _lattice.walls;

        foreach (var pt in walls)
        {
            LatticePoint[] neighbours = new LatticePoint[2];
            bool intersection = false;

            int width = _lattice.width * 10;
            int height = _lattice.height * 10;

            // special case for map side cells
            if (pt.Key.Vector2Int.x == 0) // left side
            {
                // Corners take the first matching branch, so (0,0) is handled as a left-side
                // point; for width 3 and p (0,20), lp is (30,20) and lp2 is (10,20).
                neighbours = new LatticePoint[] { new LatticePoint(width, pt.Key.Vector2Int.y), new LatticePoint(pt.Key.Vector2Int.x + 10, pt.Key.Vector2Int.y) };
            }
            else if (pt.Key.Vector2Int.y == 0) // top side (remember y-axis goes downwards)
            {
                neighbours = new LatticePoint[] { new LatticePoint(pt.Key.Vector2Int.x, height), new LatticePoint(pt.Key.Vector2Int.x, pt.Key.Vector2Int.y + 10) };
            }
            else if (pt.Key.Vector2Int.x == width) // right side
            {
                neighbours = new LatticePoint[] { new LatticePoint(pt.Key.Vector2Int.x - 10, pt.Key.Vector2Int.y), new LatticePoint(0, pt.Key.Vector2Int.y) };
            }
            else if (pt.Key.Vector2Int.y == height) // bottom side
            {
                neighbours = new LatticePoint[] { new LatticePoint(pt.Key.Vector2Int.x, pt.Key.Vector2Int.y - 10), new LatticePoint(pt.Key.Vector2Int.x, 0) };
            }
            else
            {
                intersection = true;
            }

            if (intersection)
            {
                int wall = -1;
                if (pt.Value[0]) // west wall
                {
                    edges.Add(new LatticeEdge(new LatticePoint(pt.Key.Vector2Int.x, pt.Key.Vector2Int.y + 10), pt.Key.Vector2Int, wall));
                }
                if (pt.Value[1]) // north wall
                {
                    edges.Add(new LatticeEdge(new LatticePoint(pt.Key.Vector2Int.x - 10, pt.Key.Vector2Int.y), pt.Key.Vector2Int, 90));
                }
                if (pt.Value[2]) //east wall
                {
                    edges.Add(new LatticeEdge(new LatticePoint(pt.Key.Vector2Int.x, pt.Key.Vector2Int.y - 10), pt.Key.Vector2Int, wall));
                }
                if (pt.Value[3]) //south wall
                {
                    edges.Add(new LatticeEdge(new LatticePoint(pt.Key.Vector2Int.x + 10, pt.Key.Vector2Int.y), pt.Key.Vector2Int, 90));
                }
            }
            else
            {
                var lp = neighbours[0];
                var lp2 = neighbours[1];
                // On border points flag 0 yields an edge only when lp has y 0, and flag 2 only
                // when lp's y is at least p's; flags 1 and 3 always pair with lp2 and lp.
                if (pt.Value[0] && lp.Vector2Int.y == 0)
                {
                    edges.Add(new LatticeEdge(new LatticePoint(pt.Key.Vector2Int.x, pt.Key.Vector2Int.y + 10), pt.Key.Vector2Int, -1));
                }
                if (pt.Value[1])
                {
                    edges.Add(new LatticeEdge(lp2, pt.Key.Vector2Int, 90));
                }
                if (pt.Value[2] && lp.Vector2Int.y >= pt.Key.Vector2Int.y)
                {
                    edges.Add(new LatticeEdge(new LatticePoint(pt.Key.Vector2Int.x, pt.Key.Vector2Int.y - 10), pt.Key.Vector2Int, -1));
                }
                if (pt.Value[3])
                {
                    edges.Add(new LatticeEdge(lp, pt.Key.Vector2Int, 90));
                }
            }
        }

        return edges;
    }

    // the LatticeEdge class saves a single orientation, as it creates a new LatticeEdge for each existing edge the lattice has,
    // so i need all LatticeEdges with p as start or end
    public List<LatticeEdge> GetLatticeEdges(LatticePoint p)
    {
        // Returns null with a warning when neither p nor any grid neighbour has a walls entry.
        // Otherwise p's own true flags become edges to the adjacent point in that direction,
        // wrapping to the opposite side on the border, and then edges are added from neighbours
        // whose flag facing p is true.
        var wallData = _lattice.walls;
        if (!(wallData.ContainsKey(p) || GetLatticePointsNeighbourOf(p).Any(pt => wallData.ContainsKey(pt))))
        {
            Debug.LogWarning($"{p} not found in maze");
            return null;
        }

        var edges = new List<LatticeEdge>();
        if (wallData.ContainsKey(p))
        {
            var wd = wallData[p];

            for (int i = 0; i < wallData[p].Length; i++)
            {
                if (wd[i])
                {
                    bool left = p.Vector2Int.x == 0; // left side of the maze
                    bool sail = p.Vector2Int.y == 0; // sea side of the maze ;-)
                    bool right = p.Vector2Int.x == _lattice.width * 10; // right side
                    bool land = p.Vector2Int.y == _lattice.height * 10; // land side

                    if (i == 0) // west wall
                    {
                        if (left)
                            edges.Add(new LatticeEdge(new LatticePoint(_lattice.width * 10, p.Vector2Int.y), p.Vector2Int, -1));
                        else edges.Add(new LatticeEdge(new LatticePoint(p.Vector2Int.x - 10, p.Vector2Int.y), p.Vector2Int, -1));
                    }
                    else if (i == 1) // north wall
                    {
                        if (sail)
                            edges.Add(new LatticeEdge(new LatticePoint(p.Vector2Int.x, _lattice.height * 10), p.Vector2Int, 90));
                        else edges.Add(new LatticeEdge(new LatticePoint(p.Vector2Int.x, p.Vector2Int.y - 10), p.Vector2Int, 90));
                    }
                    else if (i == 2) // east wall
                    {
                        if (right)
                            edges.Add(new LatticeEdge(new LatticePoint(0, p.Vector2Int.y), p.Vector2Int, -1));
                        else edges.Add(new LatticeEdge(new LatticePoint(p.Vector2Int.x + 10, p.Vector2Int.y), p.Vector2Int, -1));
                    }
                    else if (i == 3) // south wall
                    {
                        if (land)
                            edges.Add(new LatticeEdge(new LatticePoint(p.Vector2Int.x, 0), p.Vector2Int, 90));
                        else edges.Add(new LatticeEdge(new LatticePoint(p.Vector2Int.x, p.Vector2Int.y + 10), p.Vector2Int, 90));
                    }
                }
            }
        }

        // now find all latticepoints that are closest to p
        var neighbours = GetLatticePointsNeighbourOf(p);
        var checkedPoints = new List<LatticePoint>();
        foreach (var neighbour in neighbours)
        {
            // Holds for every point GetLatticePointsNeighbourOf returns, since each is 10 away
            // along exactly one axis.
            if ((Mathf.Abs(neighbour.Vector2Int.x - p.Vector2Int.x) == 10 && neighbour.Vector2Int.y == p.Vector2Int.y) ||
                (Mathf.Abs(neighbour.Vector2Int.y - p.Vector2Int.y) == 10 && neighbour.Vector2Int.x == p.Vector2Int.x))
            {
                // find the edge that links p and pt
                if (!wallData.ContainsKey(neighbour))
                    continue;

                KeyValuePair<Vector2Int, Vector2Int> pts = default;
                // orientation stays -1 unless a vertical wrap below sets it to 90, and it decides
                // which point latToCheck picks.
                int orientation = -1;
                if (neighbour.Vector2Int.x > p.Vector2Int.x)
                {
                    pts = new KeyValuePair<Vector2Int, Vector2Int>(p.Vector2Int, neighbour.Vector2Int);
                    // An east neighbour's flag 0 faces p; the other branches read flag 2 for a
                    // west neighbour, flag 1 for larger y and flag 3 for smaller y.
                    if (wallData[neighbour][0] && !checkedPoints.Contains(neighbour)) // is there a wall between p and pt ? + we don't want to check the same lattice point twice
                    {
                        // Column indices that are multiples of the width wrap: on a width-3
                        // lattice a key at x 0 (0 % 3 = 0) becomes (30, y), and a value at x 30 (3
                        // % 3 = 0) moves to the key side with (0, y) as value.
                        if (pts.Key.x / 10 % _lattice.width == 0)
                        {
                            orientation = -1;
                            pts = new KeyValuePair<Vector2Int, Vector2Int>(new Vector2Int(_lattice.width * 10, pts.Key.y), pts.Value);
                        }
                        else if (pts.Value.x / 10 % _lattice.width == 0)
                        {
                            orientation = -1;
                            pts = new KeyValuePair<Vector2Int, Vector2Int>(pts.Value, new Vector2Int(0, pts.Key.y));
                        }
                    }
                    else continue;
                }
                else if (neighbour.Vector2Int.x < p.Vector2Int.x)
                {
                    pts = new KeyValuePair<Vector2Int, Vector2Int>(neighbour.Vector2Int, p.Vector2Int);
                    if (wallData[neighbour][2] && !checkedPoints.Contains(neighbour))
                    {
                        if (pts.Key.x / 10 % _lattice.width == 0)
                        {
                            orientation = -1;
                            pts = new KeyValuePair<Vector2Int, Vector2Int>(new Vector2Int(_lattice.width * 10, pts.Key.y), pts.Value);
                        }
                        else if (pts.Value.x / 10 % _lattice.width == 0)
                        {
                            orientation = -1;
                            pts = new KeyValuePair<Vector2Int, Vector2Int>(pts.Value, new Vector2Int(0, pts.Key.y));
                        }
                    }
                    else continue;
                }
                else if (neighbour.Vector2Int.y > p.Vector2Int.y)
                {
                    pts = new KeyValuePair<Vector2Int, Vector2Int>(p.Vector2Int, neighbour.Vector2Int);
                    if (wallData[neighbour][1] && !checkedPoints.Contains(neighbour))
                    {
                        if (pts.Key.y / 10 % _lattice.height == 0)
                        {
                            orientation = 90;
                            pts = new KeyValuePair<Vector2Int, Vector2Int>(new Vector2Int(pts.Key.x, _lattice.height * 10), pts.Value);
                        }
                        else if (pts.Value.y / 10 % _lattice.height == 0)
                        {
                            orientation = 90;
                            pts = new KeyValuePair<Vector2Int, Vector2Int>(pts.Value, new Vector2Int(pts.Key.x, 0));
                        }
                    }
                    else continue;
                }
                else if (neighbour.Vector2Int.y < p.Vector2Int.y)
                {
                    pts = new KeyValuePair<Vector2Int, Vector2Int>(neighbour.Vector2Int, p.Vector2Int);
                    if (wallData[neighbour][3] && !checkedPoints.Contains(neighbour))
                    {
                        if (pts.Key.y / 10 % _lattice.height == 0)
                        {
                            orientation = 90;
                            pts = new KeyValuePair<Vector2Int, Vector2Int>(new Vector2Int(pts.Key.x, _lattice.height * 10), pts.Value);
                        }
                        else if (pts.Value.y / 10 % _lattice.height == 0)
                        {
                            orientation = 90;
                            pts = new KeyValuePair<Vector2Int, Vector2Int>(pts.Value, new Vector2Int(pts.Key.x, 0));
                        }
                    }
                    else continue;
                }

                // latToCheck is the larger-x point for orientation -1 and the larger-y point
                // otherwise; an edge is added only once per such point.
                var latToCheck = orientation == -1 ? (neighbour.Vector2Int.x > p.Vector2Int.x ? neighbour.Vector2Int : p.Vector2Int) : (neighbour.Vector2Int.y > p.Vector2Int.y ? neighbour.Vector2Int : p.Vector2Int);

                if (!checkedPoints.Contains(new LatticePoint(latToCheck.x, latToCheck.y)))
                {
                    var e = new LatticeEdge(pts.Key, pts.Value, orientation);
                    edges.Add(e);

                    checkedPoints.Add(new LatticePoint(latToCheck.x, latToCheck.y));
                }
            }
        }
        return edges;
    }

    /// <summary>
    /// Creates the list on first use; otherwise appends only when no tunnel already joins the same
    /// two points in either order, so repeated or reversed calls add nothing.
    /// </summary>
    public void AddTunnel(LatticePoint p1, LatticePoint p2)
    {
        TunnelData tunnel = new()
        {
            PointStart = p1.Vector2Int,
            PointEnd = p2.Vector2Int
        };

        if (_tunnelList == null)
        {
            _tunnelList = new List<TunnelData>() { tunnel };
        }
        else
        {
            var t = _tunnelList.Find(other => (other.PointStart == p1.Vector2Int && other.PointEnd == p2.Vector2Int) || (other.PointEnd == p1.Vector2Int && other.PointStart == p2.Vector2Int));
            if (t == null)
            {
                _tunnelList.Add(tunnel);
            }
        }
    }
}
