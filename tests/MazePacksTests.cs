using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MazePacksTests : IDisposable
{
    private readonly string _dataPath = Path.Combine(Path.GetTempPath(), "mazepacks-tests-" + Guid.NewGuid().ToString("N"));

    public MazePacksTests()
    {
        PlayerLoop.Reset(_dataPath);
        GameAssets.Load();
    }

    public void Dispose()
    {
        PlayerLoop.Reset(_dataPath);
        if (Directory.Exists(_dataPath))
            Directory.Delete(_dataPath, true);
    }

    [Fact]
    public void PackOfTwoMazesLoadsIntoMazeDataAndItsIndexWraps()
    {
        MazePackLibrarySO library = ScriptableObjectsManager.MazePackLibrary;
        MazePackSO pack = library.GetMazePack(MazePackIDEnum.Sq_M_0);
        var collectible = new CollectibleData();
        SceneObject.Set(collectible, "_startPoint", new LatticePoint(2, 1));
        SceneObject.Set(pack._mazes[1], "co", new List<CollectibleData> { collectible });
        SceneObject.Set(pack._mazes[1], "dC", new List<Vector2Byte> { new Vector2Byte(1, 2) });

        MazeData maze = pack.GetMazeSO(1);

        Assert.Equal((2, MazeSizeEnum.M, MazeShapeEnum.Sq), (pack.MazeCount, pack.Mode, pack.Shape));
        Assert.Equal("Sq_M_0_1", maze.ID);
        Assert.Equal(RenderingPresetIDEnum.Green, maze.RenderingPresetID);
        Assert.Equal(new[] { (0, 0, 1, 0), (1, 0, 0, 0) }, maze.BrokenWalls.Select(b => ((int)b.x1, (int)b.y1, (int)b.x2, (int)b.y2)));
        Assert.Equal((0, 0, 3, 3), (maze.StartPoint.x, maze.StartPoint.y, maze.EndPoint.x, maze.EndPoint.y));
        Assert.Equal((4, 4, 15), (maze.Lattice.width, maze.Lattice.height, maze.latticePointMatrixFlat.Count));
        Assert.DoesNotContain(maze.latticePointMatrixFlat, p => p.x == 1 && p.y == 2);
        Assert.Same(collectible, Assert.Single(maze.Collectibles));
        Assert.Equal((16, 80), (maze.NbTileToComplete, maze.NbSecondToComplete));
        Assert.Equal(1, library.CalculateNextMazePackIndex(MazePackIDEnum.Sq_M_0, 0));
        Assert.Equal(0, library.CalculateNextMazePackIndex(MazePackIDEnum.Sq_M_0, 1));
    }

    [Fact]
    public void PresetEndColourSpriteAndWallCellsAnswer()
    {
        SettingsSO settings = ScriptableObjectsManager.Settings;
        RenderingPresetLibrarySO presets = ScriptableObjectsManager.RenderingPresetLibrary;
        var wall = new BrokenWallData();
        SceneObject.Set(wall, "_latticePoint1", new LatticePoint(1, 2));
        SceneObject.Set(wall, "_latticePoint2", new LatticePoint(2, 2));

        Assert.Same(presets.Purple, presets.GetRenderingPreset(RenderingPresetIDEnum.Purple));
        Assert.Equal(settings.UnifyMazeColor_EndColor_Purple, settings.GetUnifiedEndColor(RenderingPresetIDEnum.Purple));
        Assert.Equal(15f, settings.GetNeighbourMaxAngleDeviation(LatticeTypeEnum.SmallTriangle));
        Assert.Equal("Sprites/SquareMaze_1", ScriptableObjectsManager.SpriteLibrary.GetMazeSprite(MazeShapeEnum.Sq, MazeSizeEnum.M).name);
        BrokenWallDataLight light = Assert.Single(BrokenWallDataLight.ConvertBrokenWallList(new List<BrokenWallData> { wall }));
        Assert.Equal((1, 2, 2, 2), (light.Cell1.x, light.Cell1.y, light.Cell2.x, light.Cell2.y));
        Assert.Null(Assert.Single(BrokenWallDataLight.ConvertBrokenWallList(new List<BrokenWallData> { new BrokenWallData(new LatticePoint(1, 2), 3) })).Cell2);
    }

    [Fact]
    public void GeneratedMazeReachesEveryPointAndItsEnd()
    {
        MazeData maze = MazeGenerator.GenerateMaze(6);

        var reached = new List<LatticePoint> { maze.GetStartPoint() };
        for (int i = 0; i < reached.Count; i++)
            foreach (float angle in new[] { 0f, 90f, 180f, -90f })
            {
                LatticePoint next = maze.GetLatticePointByGivenAngle(reached[i], angle);
                if (next != null && !reached.Exists(p => ReferenceEquals(p, next)))
                    reached.Add(next);
            }

        Assert.Equal(36, reached.Count);
        Assert.All(reached, p => Assert.Contains(p, maze.latticePointMatrixFlat));
        Assert.Contains(maze.GetEndPoint(), reached);
        Assert.Equal(2 * 35, maze.Lattice.walls.Values.Sum(ways => ways.Count(open => open)));
        Assert.Equal(TileEmitter.TILE_NAME_END_POINT, maze.GetEndPoint().tile.name);
        List<LatticePoint> solution = SceneObject.Get<List<LatticePoint>>(maze, "_solution");
        Assert.Same(maze.GetStartPoint(), solution[0]);
        Assert.Same(maze.GetEndPoint(), solution[^1]);
        Assert.True(maze.par > 0);
        Assert.True(maze.NbSecondToComplete > 0);
    }

    [Fact]
    public void TilesGoOffTheSolutionAndRoutesFollowIt()
    {
        MazeData maze = MazeGenerator.GenerateMaze(6);
        maze.ApplySolutionCoordinateListNonCheatRoute();
        List<LatticePoint> solution = maze.Route;

        LatticePoint collectible = maze.GetRandomCollectiblePoint();
        LatticePoint tunnel = maze.GetRandomPointForTile(TileEmitter.TILE_NAME_TUNNEL_ENTRANCE);
        maze.ResetRouteTypesForSolutionCoordinateList(2);

        Assert.Equal(TileEmitter.TILE_NAME_COLLECTIBLE, collectible.tile.name);
        Assert.Equal(TileEmitter.TILE_NAME_TUNNEL_ENTRANCE, tunnel.tile.name);
        Assert.NotSame(collectible, tunnel);
        Assert.DoesNotContain(collectible, solution);
        Assert.Equal(solution.Take(2), maze.Route);
        Assert.InRange(maze.GetRandomCheapRouteNumber(), 1, 5);
    }

    [Fact]
    public void AnUnknownPresetIsTheDefault()
    {
        RenderingPresetLibrarySO presets = ScriptableObjectsManager.RenderingPresetLibrary;
        Assert.Same(presets.Default, presets.GetRenderingPreset((RenderingPresetIDEnum)42));
    }

    [Fact]
    public void ABoughtColourIsItsOwnEndColourAndAnUnknownLatticeHasNoAngle()
    {
        ColorPresetsAssetsManager.Instance.AllPresetColors[0].ColorPurchased = Color.cyan;

        Assert.Equal(Color.cyan, ScriptableObjectsManager.Settings.GetUnifiedEndColor(RenderingPresetIDEnum.Default));
        Assert.Equal(-1f, ScriptableObjectsManager.Settings.GetNeighbourMaxAngleDeviation(LatticeTypeEnum.Hexagon));
    }

    [Theory]
    [InlineData(MazeSizeEnum.XL, "Sprites/TriangleMaze_3")]
    [InlineData((MazeSizeEnum)4, null)]
    [InlineData(MazeSizeEnum.Undefined, null)]
    public void MazeSpritesStandWithinTheSizes(MazeSizeEnum size, string sprite)
    {
        Assert.Equal(sprite, ScriptableObjectsManager.SpriteLibrary.GetMazeSprite(MazeShapeEnum.Tr, size)?.name);
    }

    [Fact]
    public void ALatticeIsCentredOnItsEdges()
    {
        var points = new List<LatticePoint> { new LatticePoint(0, 0), new LatticePoint(10, 0), new LatticePoint(20, 0) };
        var edge = new LatticeEdge();
        SceneObject.Set(edge, "_position1", new Vector2(0f, 0f));
        SceneObject.Set(edge, "_position2", new Vector2(20f, 0f));
        var lattice = new LatticeData();
        SceneObject.Set(lattice, "_latticePoints", points);
        SceneObject.Set(lattice, "_latticeEdges", new List<LatticeEdge> { edge });

        lattice.CenterTheLatticeHorizontally();

        Assert.Equal(new[] { -10f, 0f, 10f }, points.Select(p => p.Position.x));
        Assert.Equal((-10f, 10f), (edge.Position1.x, edge.Position2.x));
    }

    [Fact]
    public void AnEmptyBrokenWallListConvertsToNothing()
    {
        Assert.Null(BrokenWallDataLight.ConvertBrokenWallList(new List<BrokenWallData>()));
    }
}
