/// Holds the nec counter that unlock-all sets back to its start.
public class NearUI
{
    public static NearUI Instance { get; } = new NearUI();

    public readonly NecCounter _nec = new NecCounter();
}
