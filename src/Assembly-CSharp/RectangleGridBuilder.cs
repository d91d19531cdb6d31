using System.Collections.Generic;

public class RectangleGridBuilder : LatticeBuilder
{
    protected override List<LatticePoint> BuildPoints()
    {
        var points = new List<LatticePoint>();
        for (int y = 0; y < Height; y++)
            for (int x = 0; x < Width; x++)
                points.Add(new LatticePoint(x, y));
        return points;
    }
}
