using System.Collections.Generic;

namespace Maze
{
    /// <summary>A maze's solution: its points, its number of moves and of swipes.</summary>
    public class ShortestPathStats
    {
        public List<LatticePoint> Path { get; private set; } = new List<LatticePoint>();

        /// <summary>The number of moves from point to point along the path.</summary>
        public int Length { get; private set; }

        /// <summary>The number of swipes along the path (-1 when there is no path).</summary>
        public int NbSwipes { get; private set; } = -1;

        public void SetPath(MazeExplorer explorer, List<LatticePoint> path)
        {
            Path = path ?? new List<LatticePoint>();
            Length = Path.Count > 0 ? Path.Count - 1 : 0;
            NbSwipes = explorer.CountNbSwipes(Path);
        }
    }
}
