/// The gauge size of a launcher at each maze size (GameConfigSO's gauge sizes per level).
public static class MazeSizeInfo
{
    public const int S = 3;
    public const int M = 4;
    public const int L = 5;
    public const int XL = 6;
}
