using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>The colour presets of the game, indexed by RenderingPresetIDEnum; Instance is set when the assets are loaded.</summary>
public class ColorPresetsAssetsManager : ScriptableObject
{
    [Serializable]
    public class ColorProduct
    {
        public RGB_Hue Hue;
        public Color ColorPurchased;
    }

    public static ColorPresetsAssetsManager Instance;

    public List<ColorProduct> AllPresetColors;
}
