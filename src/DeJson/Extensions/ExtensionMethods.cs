using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DeJson.Extensions
{
    /// <summary>Helpers the maze explorer reads its lists and grids with.</summary>
    public static class ExtensionMethods
    {
        public static TResult[] Convert<T, TResult>(this T[] array, Func<T, TResult> converter)
        {
            return array.Select(converter).ToArray();
        }

        public static List<TResult> Convert<T, TResult>(this List<T> list, Func<T, TResult> converter)
        {
            return list.Select(converter).ToList();
        }

        public static List<T> FlattenList<T>(this List<List<T>> lists)
        {
            return lists.SelectMany(l => l).ToList();
        }

        /// <summary>The lattice points (10 * i, 10 * j) whose cell [i, j] holds the value.</summary>
        public static List<LatticePoint> Find(this bool[,] grid, bool value)
        {
            var points = new List<LatticePoint>();
            for (int i = 0; i < grid.GetLength(0); i++)
                for (int j = 0; j < grid.GetLength(1); j++)
                    if (grid[i, j] == value)
                        points.Add(new LatticePoint(10 * i, 10 * j));
            return points;
        }

        /// <summary>Whether the two cells lie on a common diagonal line (and are not the same cell).</summary>
        public static bool AreTheyDiag(this Vector2Int a, Vector2Int b)
        {
            int dx = Math.Abs(a.x - b.x);
            return dx != 0 && dx == Math.Abs(a.y - b.y);
        }
    }
}
