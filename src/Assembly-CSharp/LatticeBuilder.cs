using System.Collections.Generic;

/// <summary>Builds the points of a lattice of Width x Height cells; a point's (x, y) is its cell.</summary>
public abstract class LatticeBuilder
{
    private List<LatticePoint> _points;

    public int Width { get; set; }
    public int Height { get; set; }

    public List<LatticePoint> Points => _points ??= BuildPoints();

    protected abstract List<LatticePoint> BuildPoints();
}
