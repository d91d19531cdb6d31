/*
 * Asset holding one visual look for a scene: the ambient colour, main light settings, ground and
 * wall materials, trail and end point colours, and object tints.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "RenderingPreset", menuName = "FruitMazeEscape/RenderingPreset", order = 1)]
public class RenderingPresetSO : ScriptableObject
{
	/// <summary>
	/// The ambient colour is picked without alpha and as an HDR value, so its channels may go above
	/// 1.
	/// </summary>
	[Header("Global Lighting")]
    [ColorUsage(false, true)]
	public Color Ambient_Color;
	
    [Header ("Main Directional Light")]
    public Color MainDL_Color;
	public float MainDL_Intensity;
	public float MainDL_ShadowStrength;
	
	[Header ("Flooring")]
    public Material Ground_Mat;

	[Header ("Walls")]
    public Material Wall_Mat;
	
	[Header ("Hero Trail")]
    public Color Trail_ExploredColor;

    public Color Trail_StartColor;

    public Color Trail_EndColor;
	
	[Header ("EndPoint")]
    public Color EndPoint_MatColor;

	[Header ("Object Tint")]
	public Color objectTintColorPPPID;

	public Color objectDarkModeTintColorPPPID;
}
