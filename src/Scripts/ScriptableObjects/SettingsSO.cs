/*
 * Holds a project's tuning values as one Unity asset, grouped under inspector headers: debug and
 * video-capture switches, frame rate, save file names, geometry offsets, camera, swipe thresholds,
 * time and tile limits, and tween durations and easings for maze transitions and popups. Other
 * code reads the public fields directly, and nothing here changes them at run time. Two lookups
 * add logic: one maps a lattice type to a fixed neighbour angle, and the other gets a preset's hue
 * from the color preset manager and returns the matching end color field.
 */
using System;
using DG.Tweening;
using UnityEngine;
using Tween = DG.Tweening.Tween;

/// <summary>
/// Adds an entry to the Unity Assets &gt; Create menu so this settings asset can be made in the
/// editor; with no arguments, the menu name and file name come from the class name.
/// </summary>
[CreateAssetMenu()]
public class SettingsSO : ScriptableObject
{    
#region VARIABLES
    //VIDEO MAKING
    [Header("VIDEO MAKING")]
    public bool VideoMaking;
    public bool LandscapeForVideo;
    public bool DebugInfos;
    public bool DebugPurchases;
    public bool DebugColorEnabled;
    public RenderingPresetIDEnum ColorForVideoMaking;
    /// <summary>
    /// Range only bounds the inspector slider; a value written from code or stored in the
    /// serialized file is not clamped.
    /// </summary>
    [Range(0, 2000)]
    public float marginXDebug;
    [Range(0, 2000)]
    public float marginYDebug;

    [Header("GAME")]
    [Range(15, 160)]
    public int TargetFPS;
    [Header("SAVE")]
    public int GameCompletionVersion;
    public string SavedUserDataFileName;
    public string SavedGameCompletionFileName;
    public string SavedGameSessionFileName;
    [Header("GEOMETRY")]
    public float ClipperScaleUp;
    public float WallOffsetOutwardx100;
    public float WallOffsetInwardx100;
    public float EndPointOffsetInwardx100;
    public float EndPointOffsetTrianglesInwardx100;
    public float TileOffsetInwardx100;
    public float CleanPolygonPrecision;
    public float WallExtrusionHeight;
    public float TunnelContourOffsetOutwardx100;
    public float TunnelContourOffsetTriangleOutwardx100;

    [Header("CAMERA")]
    public float CameraFieldOfView;
    public float CameraFarClipOffsetBreathing;
    public float CameraFarClipOffsetPreventBleeding;

    [Header("MOVE")]
    [Range(0, 100f)]
    public float MinimumMoveDistanceToSwipe;
    [Range(0, 1f)]
    public float MaximumDurationToSwipe;
    [Range(0, 1f)]
    public float MinimumDurationToDetectSwipeBeforeEnd;
    [Range(0, 40f)]
    public float DefaultMaxAngleDeviation;
    [Range(0, 40f)]
    public float TriangleMaxAngleDeviation;

    [Header("LIMIT BASED ON LENGTH")]
    public float OneTileMoveInSeconds;
    public float OneTileMoveTriangleInSeconds;

    [Header("LIMIT BASED ON SWIPE")]
    public float MarginTimeLimitFactor;
    /// <summary>
    /// Four swipe size tiers, S through XL, each get their own extra time, and the ExtraTiles
    /// fields below use the same four tiers.
    /// </summary>
    public float ExtraTimePerSwipeS, ExtraTimePerSwipeM, ExtraTimePerSwipeL, ExtraTimePerSwipeXL;
    [Header("EXTRA TILES")]
    public int ExtraTilesS;
    public int ExtraTilesM, ExtraTilesL, ExtraTilesXL;

    [Header("HINT")]
    public int HintNbPointsToDisplay;

    [Header("ENTER MAZE")]
    public Ease EnterMazeCameraEasing;
    public float EnterMazeCameraMoveDuration;
    public Vector3 EnterMazeCameraPositionOffset;
    public Vector3 EnterMazeCameraInitialAngle;

    [Header("MOVE GROUND FORWARD")]
    public float MoveGroundForward_Delay;
    public float MoveGroundForward_StartZ;
    public float MoveGroundForward_EndZ;
    public float MoveGroundForward_Duration;
    public Ease MoveGroundForward_Ease;

    [Header("SINK MAZE")]
    public float SinkMaze_Duration;
    public Ease SinkMaze_Ease;

    public Color UnifyMazeColor_EndColor;
    public Color UnifyMazeColor_EndColor_Blue; //Not precise duplications, but necessary if I want to change naming from "Color" to "Hue" somewhere
    public Color UnifyMazeColor_EndColor_Green;
    public Color UnifyMazeColor_EndColor_Red;
    public Color UnifyMazeColor_EndColor_Yellow;
    public Color UnifyMazeColor_EndColor_Purple;
    public float UnifyMazeColor_Duration;
    public Ease UnifyMazeColor_Ease;

    public float RemoveExploredTile_Delay;
    public float RemoveExploredTile_Duration;
    public Ease RemoveExploredTile_Ease;
    public Vector4 RemoveExploredTile_TileDelayRemap; //.Start, .End, .NewStart, .NewEnd

    public float RemoveEndPoint_BrightIntensity;
    public float RemoveEndPoint_BrightRange;
    public float RemoveEndPoint_Delay;
    public float RemoveEndPoint_BrightDuration;
    public Ease RemoveEndPoint_BrightEase;
    public float RemoveEndPoint_TurnOffDuration;
    public Ease RemoveEndPoint_TurnOffEase;

    [Header("SCENE TRANSITION")]
    public float SceneTransitionDefaultDuration;
    public Color SceneTransitionDefaultColor;
    public float SceneTransitionShowProgressDelayAfterEndOfGame; //We wait for the camera walking animation to begin

    [Header("BIG BOARD HAND STUFF")]    
    public Color EnabledShapeColor;
    public Color DisabledShapeColor;
    public int MaxScrollableUnReachedLockers;
    public int MAX_NB_TILE;

    [Header("POPUP STUFF")]
    public float PopupBackgroundMaxAlpha;
    public float PopupBackgroundFadeInDuration;
    public float PopupBackgroundFadeOutDuration;
    public float PopupPanelInitialScale;
    public float PopupPanelScaleInDuration;
    public Ease PopupPanelScaleInEase;
    public float PopupPanelScaleOutDuration;
    public Ease PopupPanelScaleOutEase;
    public float PopupPanelFadeInDuration;
    public float PopupPanelFadeOutDuration;


#endregion VARIABLES

    //NEIGHBOUR ANGLE MAX
    public float GetNeighbourMaxAngleDeviation(LatticeTypeEnum latticeType)
    {
        // Returns a constant for each lattice type and does not read the serialized angle fields
        // above; for example, Triangle yields 30 whatever TriangleMaxAngleDeviation holds.
        switch (latticeType)
        {
            case LatticeTypeEnum.Square:
                return 45;
            case LatticeTypeEnum.Triangle:
                return 30;
            case LatticeTypeEnum.SmallTriangle:
                return 15; 
        }
        // Reached only for a lattice value with no case above; the error is logged and -1 is
        // returned instead of throwing.
        Debug.LogError("Should never happen.");
        return -1;
    }

    //UNIFIED END COLOR
    public Color GetUnifiedEndColor(RenderingPresetIDEnum presetID)
    {
        // The enum value is cast to an int and used as an index, so the preset collection's order
        // must match the enum numbering; an index past the end throws rather than reaching the
        // default branch below.
        var colorProduct = ColorPresetsAssetsManager.Instance.AllPresetColors[(int)presetID];
        switch (colorProduct.Hue)
        {
            case RGB_Hue.Blue:
                return UnifyMazeColor_EndColor_Blue;
            case RGB_Hue.Green:
                return UnifyMazeColor_EndColor_Green;
            case RGB_Hue.Red:
                return UnifyMazeColor_EndColor_Red;
            case RGB_Hue.Yellow:
                return UnifyMazeColor_EndColor_Yellow;
            case RGB_Hue.Purple:
                return UnifyMazeColor_EndColor_Purple;
            // For the MAX hue, the preset's own purchased color is returned instead of one of the
            // five serialized end colors.
            case RGB_Hue.MAX:
                return colorProduct.ColorPurchased;
            default:
                int nbColors = Enum.GetValues(typeof(RGB_Hue)).Length;
                Debug.Log("Data tampering detected idk, curious how that cold be possible, you have an hue that isnt supported, I dunno man.  nbColors = " + nbColors);
                break;
        }
        // Only the default branch gets here, after logging the hue count, so the caller receives
        // opaque magenta (255, 0, 255).
        return new Color32(255,0,255,255); 
    }
}
