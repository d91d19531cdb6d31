/// Plays the sound effects.
public static class SeManager
{
    public static void Play(SeID id, float volume, float delay)
    {
        AudioManager.Instance.PlaySound(id.ToString(), volume, delay);
    }
}
