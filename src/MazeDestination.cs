/// <summary>
/// Pairs the next lattice point with the one after it, both set in the constructor.
/// </summary>
public class MazeDestination {
    public LatticePoint NextPoint { get; private set; }
    public LatticePoint AfterNextPoint { get; private set; }

    public MazeDestination(LatticePoint nextPoint, LatticePoint afterNextPoint) {
        NextPoint = nextPoint;
        AfterNextPoint = afterNextPoint;
    }
}
