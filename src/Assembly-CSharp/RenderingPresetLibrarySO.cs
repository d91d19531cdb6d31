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
            case RenderingPresetIDEnum.Preset_Purple:
                return Purple;
            case RenderingPresetIDEnum.Preset_Red:
                return Red;
            case RenderingPresetIDEnum.Preset_Blue:
                return Blue;
            case RenderingPresetIDEnum.Preset_Green:
                return Green;
            case RenderingPresetIDEnum.Preset_Yellow:
                return Yellow;
            default:
                return Default;
        }
    }
}
