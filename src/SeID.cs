/// The sound effects, named as their clips.
public enum SeID
{
    CottonKanpFes3
}
