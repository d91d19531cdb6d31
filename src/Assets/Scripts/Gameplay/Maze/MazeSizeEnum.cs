/// <summary>
/// Maze size identifiers; Undefined sits at -1, and the sizes run from 0 to 3.
/// </summary>
public enum MazeSizeEnum
{ 
    Undefined = -1,
    
    S = 0,
    M = 1,
    L = 2,
    XL = 3
}
