/// The maze sizes (MazeSizeEnum's values) as the constants that the gauge switches on.
public static class MazeSizeInfo
{
	public const int S = (int)MazeSizeEnum.S;
	public const int M = (int)MazeSizeEnum.M;
	public const int L = (int)MazeSizeEnum.L;
	public const int XL = (int)MazeSizeEnum.XL;
}
