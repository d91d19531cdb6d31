/// A session's wins on one launcher: its next maze index and the wins added to its gauge.
public class LauncherChange : LauncherBaseChange {
    public LauncherChange(MazePackIDEnum id, int mazePackIndex, int offsetGaugeValue) : base(id, mazePackIndex, offsetGaugeValue) {
    }
}
