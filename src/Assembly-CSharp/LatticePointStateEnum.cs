public enum LatticePointStateEnum
{
    Unexplored,
    Next,
    Explored
}
