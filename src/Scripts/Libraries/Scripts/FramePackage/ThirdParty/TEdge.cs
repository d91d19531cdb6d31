namespace ClipperLib
{
    // An edge of a polygon, as IntersectNode holds it.
    internal class TEdge
    {
    }
}
