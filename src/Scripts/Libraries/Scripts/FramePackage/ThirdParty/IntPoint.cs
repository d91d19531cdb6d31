namespace ClipperLib
{
    // A point of integer coordinates, as IntersectNode holds it.
    public struct IntPoint
    {
    }
}
