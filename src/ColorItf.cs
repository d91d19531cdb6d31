using UnityEngine;

/// Colours to and from their hexadecimal strings.
public static class ColorItf
{
    /// "#RRGGBB" or "#RRGGBBAA"; white when the string is no colour.
    public static Color HexStringToColor(string hex)
    {
        ColorUtility.TryParseHtmlString(hex, out Color color);
        return color;
    }

    public static string ToHexStringRGBA(this Color color)
    {
        return ColorUtility.ToHtmlStringRGBA(color);
    }
}
