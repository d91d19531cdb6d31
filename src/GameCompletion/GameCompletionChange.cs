public abstract class LauncherBaseChange : IGameCompletionChange {
    public readonly MazePackIDEnum ID;
    public readonly int MazePackIndex;
    public readonly int OffsetGaugeValue;
    public CompletionChangeType ChangeType { get; }
}

public class RankUpChange : IGameCompletionChange {
    public readonly MazePackIDEnum ID;
    public CompletionChangeType ChangeType { get; }
}

public class StarUpChange : IGameCompletionChange {
    public readonly MazePackIDEnum ID;
    public CompletionChangeType ChangeType { get; }
}

public class TileIncreasedChange : IGameCompletionChange {
    public readonly int OffsetValue;
    public CompletionChangeType ChangeType { get; }
}
