/// <summary>
/// Preset identifiers, with Default at 0 and the coloured presets numbered 1 to 5.
/// </summary>
public enum RenderingPresetIDEnum
{
    Default = 0,
    
    // ----

    Blue = 1,    
    Red = 2,
    Green = 3,
    Purple = 4,
    Yellow = 5
}
