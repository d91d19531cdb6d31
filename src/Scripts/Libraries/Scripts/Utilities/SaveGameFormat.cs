/// <summary>
///     Enumerates the possible formats to use when storing data.
/// </summary>
public enum SaveGameFormat
{
    /// <summary>
    /// JSON is zero, so an unset field selects JSON.
    /// </summary>
    JSON,
    Binary
}
