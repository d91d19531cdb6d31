/// <summary>The hue of a colour preset; MAX marks a colour bought by the player.</summary>
public enum RGB_Hue
{
    Blue,
    Green,
    Red,
    Yellow,
    Purple,
    MAX
}
