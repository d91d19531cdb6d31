/*
 * Shared types for the polygon clipping library: end styles for polygons and lines, the four
 * boolean clip operations, internal direction and edge side flags, and a node that records where
 * two edges cross.
 */
using System;
using System.Security.Policy;

namespace ClipperLib
{
    //Type of edge around polygon or polyline ...
    public enum EndType
    {
        etClosedPolygon,
        etClosedLine,
        etOpenButt,
        etOpenSquare,
        etOpenRound
    }

    // ======

    //Type of clipping operation ...
    public enum ClipType
    {
        ctIntersection,
        ctUnion,
        ctDifference,
        ctXor
    }

    // ======

    enum Direction
    {
        dRightToLeft = 0,
        dLeftToRight = 1
    };

    // ======

    enum EdgeSide { esLeft = 0, esRight = 1 };

    // ======

    public class IntersectNode
    {
        /// <summary>
        /// Edge1 and Edge2 are the two edges that meet, and Pt is the integer point where they
        /// cross.
        /// </summary>
        internal TEdge Edge1;
        internal TEdge Edge2;
        internal IntPoint Pt;
    }
}
