/// <summary>
/// Records of completion progress, one class per kind of change. Each constructor fixes ChangeType,
/// so a reader can switch on it and then cast to read that kind's fields. The launcher base is
/// abstract, so its pack ID, pack index and gauge offset only ever reach a reader through a
/// subclass.
/// </summary>
public abstract class LauncherBaseChange : IGameCompletionChange {
    public readonly MazePackIDEnum ID;
    public readonly int MazePackIndex;
    public readonly int OffsetGaugeValue;
    public CompletionChangeType ChangeType { get; }

    protected LauncherBaseChange(MazePackIDEnum id, int mazePackIndex, int offsetGaugeValue) {
        ID = id;
        MazePackIndex = mazePackIndex;
        OffsetGaugeValue = offsetGaugeValue;
        ChangeType = CompletionChangeType.Launcher;
    }
}

/// <summary>
/// Carries only the pack that ranked up, with no amount.
/// </summary>
public class RankUpChange : IGameCompletionChange {
    public readonly MazePackIDEnum ID;
    public CompletionChangeType ChangeType { get; }

    public RankUpChange(MazePackIDEnum id) {
        ID = id;
        ChangeType = CompletionChangeType.RankUp;
    }
}

/// <summary>
/// Carries only the pack that gained a star, with no amount.
/// </summary>
public class StarUpChange : IGameCompletionChange {
    public readonly MazePackIDEnum ID;
    public CompletionChangeType ChangeType { get; }

    public StarUpChange(MazePackIDEnum id) {
        ID = id;
        ChangeType = CompletionChangeType.StarUp;
    }
}

/// <summary>
/// Unlike the other changes, this one names no pack.
/// </summary>
public class TileIncreasedChange : IGameCompletionChange {
    /// <summary>
    /// The offset by which the tile count rose.
    /// </summary>
    public readonly int OffsetValue;
    public CompletionChangeType ChangeType { get; }

    public TileIncreasedChange(int offsetValue) {
        OffsetValue = offsetValue;
        ChangeType = CompletionChangeType.TileIncreased;
    }
}
