public static class Const
{
    public const string NoAds = Purchaser.ID_NO_ADS;
    public const string UnlockAll = Purchaser.ID_UNLOCK;

    /// Seconds a popup stays before it closes by itself.
    public const float PopupCloseDelay = 2f;

    /// The largest number of points the stat panel shows.
    public const int MaxPointValue = 9999;
}
