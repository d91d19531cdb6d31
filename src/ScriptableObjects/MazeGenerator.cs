using System.Collections.Generic;
using UnityEngine;

/// <summary>Makes perfect mazes (one way between any two points) by growing a tree from random points of it:
/// many short dead ends, where the tiles stand without blocking a way.</summary>
public static class MazeGenerator
{
    private static readonly int[] StepX = { -1, 0, 1, 0 };
    private static readonly int[] StepY = { 0, -1, 0, 1 };

    /// <summary>A maze over size x size points at (10*i, 10*j), from the top left corner to the bottom right one.</summary>
    public static MazeData GenerateMaze(int size)
    {
        var lattice = new LatticeData(size, size);
        var points = new List<LatticePoint>();
        for (int j = 0; j < size; j++)
            for (int i = 0; i < size; i++)
                points.Add(new LatticePoint(10 * i, 10 * j));

        var visited = new bool[size * size];
        var growing = new List<int> { 0 };
        visited[0] = true;
        var unvisited = new List<int>(4);
        while (growing.Count > 0)
        {
            int index = Random.Range(0, growing.Count);
            int current = growing[index];
            int x = current % size, y = current / size;
            unvisited.Clear();
            for (int k = 0; k < 4; k++)
            {
                int nx = x + StepX[k], ny = y + StepY[k];
                if (nx >= 0 && ny >= 0 && nx < size && ny < size && !visited[ny * size + nx])
                    unvisited.Add(ny * size + nx);
            }
            if (unvisited.Count == 0)
            {
                growing.RemoveAt(index);
                continue;
            }
            int next = unvisited[Random.Range(0, unvisited.Count)];
            visited[next] = true;
            lattice.OpenWay(points[current], points[next]);
            growing.Add(next);
        }

        foreach (var point in points)
            point.tile = new TileEmitter(point, TileEmitter.TILE_NAME_PATH);
        LatticePoint start = points[0];
        LatticePoint end = points[points.Count - 1];
        end.tile.name = TileEmitter.TILE_NAME_END_POINT;
        lattice.start = start;
        lattice.end = end;
        return new MazeData("Generated_" + size, lattice, points, start, end);
    }
}
