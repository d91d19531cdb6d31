using System.Collections.Generic;

namespace Maze
{
    /// <summary>A path through a maze: the points visited in order.</summary>
    public class PathMaze
    {
        public List<LatticePoint> visitedPoints;

        public PathMaze(List<LatticePoint> points)
        {
            visitedPoints = points;
        }
    }
}
