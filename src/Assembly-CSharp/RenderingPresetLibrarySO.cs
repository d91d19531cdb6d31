/*
 * Maps a rendering preset ID to one of six preset assets set on the asset, so a maze's stored
 * preset ID picks its look.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "RenderingPresetLibrarySO", menuName = "Maze/RenderingPresetLibrarySO", order = 2)]
public class RenderingPresetLibrarySO : ScriptableObject
{
    public RenderingPresetSO Default;
    public RenderingPresetSO Purple;
    public RenderingPresetSO Red;
    public RenderingPresetSO Blue;
    public RenderingPresetSO Green;
    public RenderingPresetSO Yellow;

    public RenderingPresetSO GetRenderingPreset(RenderingPresetIDEnum id)
    {
        switch (id)
        {
            case RenderingPresetIDEnum.Purple:
                return Purple;
            case RenderingPresetIDEnum.Red:
                return Red;
            case RenderingPresetIDEnum.Blue:
                return Blue;
            case RenderingPresetIDEnum.Green:
                return Green;
            case RenderingPresetIDEnum.Yellow:
                return Yellow;
            // Any ID not named in a case above, whatever its value, falls back to the Default
            // preset rather than returning null.
            default:
                return Default;
        }
    }
}
