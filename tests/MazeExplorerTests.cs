using System.Collections.Generic;
using System.Linq;
using Maze;
using UnityEngine;
using Xunit;

public class MazeExplorerTests
{
    static LatticePoint Pt(int i, int j) => new LatticePoint(10 * i, 10 * j);

    static (int, int)[] Cells(IEnumerable<LatticePoint> points) => points.Select(p => (p.x / 10, p.y / 10)).ToArray();

    static LatticeData Lattice(int width, int height, params (int, int, int, int)[] ways)
    {
        var lattice = new LatticeData(width, height);
        foreach (var (i1, j1, i2, j2) in ways)
            lattice.OpenWay(Pt(i1, j1), Pt(i2, j2));
        return lattice;
    }

    // (0,0)-(1,0)-(2,0)-(3,0)
    static LatticeData Corridor() => Lattice(4, 1, (0, 0, 1, 0), (1, 0, 2, 0), (2, 0, 3, 0));

    // a ring (0,0)-(1,0)-(2,0)-(2,1)-(1,1)-(0,1)-(0,0), then (0,1)-(0,2)-(1,2)-(2,2)
    static LatticeData Loop() => Lattice(3, 3, (0, 0, 1, 0), (1, 0, 2, 0), (2, 0, 2, 1), (2, 1, 1, 1), (1, 1, 0, 1),
        (0, 1, 0, 0), (0, 1, 0, 2), (0, 2, 1, 2), (1, 2, 2, 2));

    // (0,0)-(1,0)-(2,0) and a dead end of three points under (1,0): (0,1)-(1,1)-(2,1)
    static LatticeData Branch() => Lattice(3, 2, (0, 0, 1, 0), (1, 0, 2, 0), (1, 0, 1, 1), (1, 1, 0, 1), (1, 1, 2, 1));

    static MazeExplorer Explorer(LatticeData lattice, List<BrokenWallData> brokenWalls = null) =>
        new MazeExplorer(lattice, brokenWalls ?? new List<BrokenWallData>(), new List<TunnelData>());

    [Fact]
    public void ShortestPathOnAMadeMazeTakesTheShortSideOfTheLoop()
    {
        var explorer = Explorer(Loop());

        ShortestPathStats stats = explorer.GetSolutionStats(Pt(0, 0), Pt(2, 2), null);

        Assert.Equal(new[] { (0, 1), (0, 2), (1, 2), (2, 2) }, Cells(explorer.FindShortestPath(Pt(0, 0), Pt(2, 2))));
        Assert.Equal(new[] { (0, 0), (0, 1), (0, 2), (1, 2), (2, 2) }, Cells(stats.Path));
        Assert.Equal((4, 2), (stats.Length, stats.NbSwipes));
    }

    [Fact]
    public void PathFormsAgreeAndCrossEveryCollectible()
    {
        var explorer = Explorer(Loop());
        var reachable = explorer.GetDepthFromPoint(Pt(0, 0)).Select(d => d.LatticePoint).ToList();
        var collectibles = new[] { Pt(2, 0), Pt(1, 1) }.Select(p =>
        {
            var collectible = new CollectibleData();
            SceneObject.Set(collectible, "_startPoint", p);
            return collectible;
        }).ToList();

        var path = explorer.FindShortestPath(Pt(0, 0), Pt(2, 2), collectibles);

        Assert.Equal(Cells(explorer.FindShortestPath(Pt(0, 0), Pt(2, 2))), Cells(explorer.FindShortestPath(Pt(0, 0), Pt(2, 2), reachable)));
        Assert.Null(explorer.FindShortestPath(Pt(0, 0), Pt(2, 2), new List<LatticePoint> { Pt(1, 0) }));
        Assert.Contains(Pt(2, 0), path);
        Assert.Contains(Pt(1, 1), path);
        Assert.Equal((Pt(0, 0), Pt(2, 2)), (path[0], path[^1]));
        Assert.All(path.Skip(1).Zip(path), s => Assert.Equal(10f, Vector2.Distance(s.First, s.Second)));
        Assert.Equal(new[] { 1, 4 }, new[] { Pt(0, 1), Pt(2, 2) }.Select(p =>
            explorer.GetDepthFromPoint(Pt(0, 0)).Where(d => d.LatticePoint == p).Min(d => d.Depht)));
    }

    [Fact]
    public void DeadEndsAreThePointsWithOneWayAndTheirSizeStopsAtThePath()
    {
        var explorer = Explorer(Branch());
        var path = new List<LatticePoint> { Pt(0, 0), Pt(1, 0), Pt(2, 0) };

        Assert.Equal(new[] { (0, 0), (0, 1), (2, 0), (2, 1) }, Cells(explorer.GetDeadEnds()).OrderBy(c => c));
        Assert.Equal(4, explorer.GetDeadEndsAvoidingEndPoint(Pt(0, 0), Pt(2, 0)).Count);
        Assert.Equal(2, explorer.GetDeadEndSize(Pt(2, 1), path));
        Assert.Equal(MazeExplorer.NOT_A_DEAD_END, explorer.GetDeadEndSize(Pt(1, 0), path));
        Assert.Equal(new[] { (0, 1), (1, 1), (2, 1) }, Cells(explorer.GetExtendedDeadEnds(path)).OrderBy(c => c));
        Assert.Equal(new[] { 2 }, explorer.GetNiceDeadEndsSizes(Pt(0, 0), Pt(2, 0), false));
        Assert.Empty(explorer.GetNiceDeadEndsSizes(Pt(0, 0), Pt(2, 0)));
        Assert.Empty(Explorer(Corridor()).GetNiceDeadEndsSizes(Pt(0, 0), Pt(3, 0)));
        Assert.Equal(new[] { (2, 2) }, Cells(Explorer(Loop()).GetDeadEnds()));
    }

    [Fact]
    public void WallsStopMovesAndBrokenWallsAreCountedAndBlockTheWay()
    {
        var explorer = Explorer(Branch());
        var path = new List<LatticePoint> { Pt(0, 0), Pt(1, 0), Pt(2, 0) };

        Assert.True(explorer.ExistsAWay(new Vector2Int(10, 0), new Vector2Int(10, 10)));
        Assert.False(explorer.ExistsAWay(new Vector2Int(0, 0), new Vector2Int(0, 10)));
        Assert.Equal(Pt(1, 1), explorer.GetReachableNeighbourLatticePointAtAngle(Pt(1, 0), 90f, 45f));
        Assert.Equal(Pt(2, 0), explorer.GetReachableNeighbourLatticePointAtAngle(Pt(1, 0), 30f, 90f));
        Assert.Null(explorer.GetReachableNeighbourLatticePointAtAngle(Pt(0, 1), -90f, 45f));

        Assert.Equal(1, explorer.BreakSomeWallsAlongThePath(path));
        Assert.Equal((Pt(1, 0), int.MaxValue), (explorer.BrokenWalls[0].LatticePoint, explorer.BrokenWalls[0].MergeLength));
        Assert.Equal(2, explorer.BreakSomeWallsAlongThePath(path));
        Assert.Equal(1, Explorer(Branch()).BreakSomeWallsAlongThePath(new List<LatticePoint> { Pt(2, 0) }));
        Assert.Equal(4, explorer.FindMinTilesNumber(Pt(0, 0), Pt(2, 0)));
        Assert.Null(explorer.FindShortestPath(Pt(0, 0), Pt(2, 0), path));
        Assert.Empty(explorer.GetSolutionStats(Pt(0, 0), Pt(2, 0), null).Path);

        var merging = Explorer(Branch(), new List<BrokenWallData> { new BrokenWallData(Pt(1, 1), 1) });
        Assert.Equal(4, merging.BreakSomeWallsInDeadEnds());
        Assert.Equal(5, merging.BrokenWalls.Count);
    }

    [Fact]
    public void SwipesCountTheStraightRunsOfAPath()
    {
        var explorer = Explorer(Loop());

        Assert.Equal(1, explorer.CountNbSwipes(new List<LatticePoint> { Pt(0, 0), Pt(1, 0), Pt(2, 0) }));
        Assert.Equal(3, explorer.CountNbSwipes(new List<LatticePoint> { Pt(0, 0), Pt(1, 0), Pt(1, 1), Pt(2, 1) }));
        Assert.Equal(-1, explorer.CountNbSwipes(new List<LatticePoint>()));
        Assert.Equal(2, explorer.FindAllPaths(Pt(0, 0), Pt(2, 2)).Count);
        Assert.Equal(2, explorer.FindMinSwipeNumber(Pt(0, 0), Pt(2, 2)));
        Assert.Equal(5, explorer.FindMinTilesNumber(Pt(0, 0), Pt(2, 2)));
    }

    [Fact]
    public void EdgesFollowTheOpenWaysAndWrapAtTheFirstColumn()
    {
        var explorer = Explorer(Loop());

        var edges = explorer.GetLatticeEdges(Pt(1, 1));

        Assert.Equal(new[] { ((0, 1), (1, 1)), ((2, 1), (1, 1)), ((3, 1), (1, 1)), ((1, 1), (2, 1)) },
            edges.Select(e => ((e.Cell1.x / 10, e.Cell1.y / 10), (e.Cell2.x / 10, e.Cell2.y / 10))));
        Assert.Equal(new[] { -1, 90 }, explorer.GetLatticeEdges(Pt(0, 0)).Take(2).Select(e => e.Orientation));
        Assert.Null(explorer.GetLatticeEdges(Pt(9, 9)));
        Assert.Equal(16, explorer.GetManifoldEdges().Count);
        Assert.Equal(3, Explorer(Corridor()).GetManifoldEdges().Count);
    }

    [Fact]
    public void TunnelsCountOnlyWhileEnabled()
    {
        var explorer = Explorer(Corridor());
        explorer.AddTunnel(Pt(1, 0), Pt(2, 0));
        explorer.AddTunnel(Pt(2, 0), Pt(1, 0));
        explorer.AddTunnel(Pt(3, 0), Pt(2, 0));

        Assert.Equal(2, explorer.Tunnels.Count);
        Assert.Equal(new[] { (1, 0), (2, 0), (3, 0) }, Cells(explorer.FindShortestPath(Pt(0, 0), Pt(3, 0))));
        Assert.Equal(new[] { (0, 0), (2, 0) }, Cells(explorer.GetReachableLatticePointsNeighbourOf(Pt(1, 0))));
        Assert.Equal(new[] { (0, 0) }, Cells(explorer.GetReachableLatticePointsNeighbourOf(Pt(1, 0), false)));
        Assert.Equal(new[] { (0, 0) }, Cells(explorer.GetDeadEnds()));
        Assert.Equal(new[] { (0, 0), (1, 0) }, Cells(explorer.GetReachableLatticePointsWithinDepth(Pt(0, 0), 5)));
        Assert.Empty(explorer.GetSolutionStats(Pt(0, 0), Pt(3, 0), null).Path);
    }

    [Fact]
    public void AreasStopAtTunnelsAndDeadEndsAndCoverEveryPoint()
    {
        var corridor = Explorer(Corridor());
        var tunnelled = Explorer(Corridor());
        tunnelled.AddTunnel(Pt(1, 0), Pt(2, 0));
        var ends = new List<LatticePoint> { Pt(0, 0), Pt(3, 0) };
        var loop = Explorer(Loop());

        loop.Lattice.start = Pt(0, 0);
        loop.Lattice.end = Pt(2, 2);
        loop.BrokenWalls.Add(new BrokenWallData(Pt(2, 0), 1));

        var areaIds = loop.GetDistinctAreasIds();
        var (_, sizes) = loop.GetDistinctAreasSizeAndVar();
        loop.DisplayDebugVar();

        Assert.True(corridor.AreInSameVisualArea(Pt(0, 0), Pt(3, 0), ends));
        Assert.False(tunnelled.AreInSameVisualArea(Pt(0, 0), Pt(3, 0), ends));
        Assert.False(corridor.AreInSameVisualArea(Pt(0, 0), Pt(3, 0), new List<LatticePoint>()));
        Assert.Equal(new[] { (0, 0), (1, 0) }, Cells(tunnelled.GetReachablePtsAvoidingEndPoint(Pt(0, 0), Pt(3, 0))));
        Assert.Equal(new[] { (0, 0), (1, 0) }, Cells(corridor.GetReachablePtsAvoidingEndPoint(Pt(0, 0), Pt(2, 0))));
        Assert.Equal(9, areaIds.Count);
        Assert.Equal(9f, sizes.Sum());
        Assert.Single(loop.BrokenWalls);
    }
}
