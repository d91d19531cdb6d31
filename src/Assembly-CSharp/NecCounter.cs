/// A counter out of a total, set by `Setup`.
public class NecCounter
{
    public int Total { get; private set; }
    public int Value { get; private set; }

    public void Setup(int total, int value)
    {
        Total = total;
        Value = value;
    }
}
