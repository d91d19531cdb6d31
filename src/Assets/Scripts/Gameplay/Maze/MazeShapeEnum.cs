/// <summary>
/// Maze shape identifiers; Undefined sits at -1 and the shapes start at 1.
/// </summary>
public enum MazeShapeEnum
{ 
    Undefined = -1,
    
	Tr = 1,
	Sq = 2,
	He = 3,
	Ci = 4,
	Sh = 5
}
