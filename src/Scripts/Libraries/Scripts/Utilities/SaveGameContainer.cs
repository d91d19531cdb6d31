/// <summary>
///     Enumerates the possible ways to store save game data.
/// </summary>
public enum SaveGameContainer
{
    /// <summary>
    /// File is zero, so an unset field selects File.
    /// </summary>
    File,
    PlayerPrefs
}
