using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

// The game's assets (ScriptableObjects), made as Unity would load them: created, their serialized fields set.
public static class GameAssets
{
    public static void Load()
    {
        var config = ScriptableObject.CreateInstance<GameConfigSO>();
        SceneObject.Set(config, "_gaugeSizePerLevel", new List<int> { 3, 4, 5, 6 });
        SceneObject.Set(config, "_starLevel", 5);
        config.NbSecondsForVideoHint = 5f;
        config.SWIPE_TUTORIAL_MAZE_ID = "Tutorial_0";
        ScriptableObjectsManager.GameConfig = config;

        ScriptableObjectsManager.Settings = Settings();
        ScriptableObjectsManager.MazePackLibrary = MazePacks();
        ScriptableObjectsManager.RenderingPresetLibrary = RenderingPresets();
        ScriptableObjectsManager.SpriteLibrary = Sprites();
        ScriptableObjectsManager.PrefabLibrary = ScriptableObject.CreateInstance<PrefabLibrarySO>();
        ScriptableObjectsManager.Audio = ScriptableObject.CreateInstance<AudioSO>();

        var colors = ScriptableObject.CreateInstance<ColorPresetsAssetsManager>();
        colors.AllPresetColors = new List<ColorPresetsAssetsManager.ColorProduct>();
        foreach (var hue in new[] { RGB_Hue.MAX, RGB_Hue.Blue, RGB_Hue.Red, RGB_Hue.Green, RGB_Hue.Purple, RGB_Hue.Yellow })
            colors.AllPresetColors.Add(new ColorPresetsAssetsManager.ColorProduct { Hue = hue, ColorPurchased = Color.white });
        ColorPresetsAssetsManager.Instance = colors;
    }

    private static SettingsSO Settings()
    {
        var s = ScriptableObject.CreateInstance<SettingsSO>();
        s.TargetFPS = 60;
        s.MinimumMoveDistanceToSwipe = 30f;
        s.MaximumDurationToSwipe = 0.5f;
        s.MinimumDurationToDetectSwipeBeforeEnd = 0.1f;
        s.DefaultMaxAngleDeviation = 45f;
        s.TriangleMaxAngleDeviation = 30f;
        s.OneTileMoveInSeconds = 1f;
        s.OneTileMoveTriangleInSeconds = 1f;
        s.MarginTimeLimitFactor = 3f;
        s.ExtraTimePerSwipeS = 1f;
        s.ExtraTimePerSwipeM = 1.5f;
        s.ExtraTimePerSwipeL = 2f;
        s.ExtraTimePerSwipeXL = 2.5f;
        s.ExtraTilesS = 2;
        s.ExtraTilesM = 4;
        s.ExtraTilesL = 6;
        s.ExtraTilesXL = 8;
        s.HintNbPointsToDisplay = 5;
        s.UnifyMazeColor_EndColor = Color.white;
        s.UnifyMazeColor_EndColor_Blue = new Color(0.2f, 0.4f, 1f);
        s.UnifyMazeColor_EndColor_Green = new Color(0.2f, 0.8f, 0.3f);
        s.UnifyMazeColor_EndColor_Red = new Color(1f, 0.25f, 0.2f);
        s.UnifyMazeColor_EndColor_Yellow = new Color(1f, 0.85f, 0.2f);
        s.UnifyMazeColor_EndColor_Purple = new Color(0.6f, 0.3f, 0.9f);
        s.UnifyMazeColor_Duration = 1f;
        s.SceneTransitionDefaultDuration = 0.5f;
        s.SceneTransitionDefaultColor = Color.black;
        s.EnabledShapeColor = Color.white;
        s.DisabledShapeColor = Color.gray;
        s.MaxScrollableUnReachedLockers = 3;
        s.MAX_NB_TILE = 9999;
        s.PopupBackgroundMaxAlpha = 0.8f;
        s.PopupBackgroundFadeInDuration = 0.2f;
        s.PopupBackgroundFadeOutDuration = 0.2f;
        s.PopupPanelInitialScale = 0.8f;
        s.PopupPanelScaleInDuration = 0.3f;
        s.PopupPanelScaleInEase = Ease.OutBack;
        s.PopupPanelScaleOutDuration = 0.2f;
        s.PopupPanelScaleOutEase = Ease.InBack;
        s.PopupPanelFadeInDuration = 0.2f;
        s.PopupPanelFadeOutDuration = 0.2f;
        return s;
    }

    private static MazePackLibrarySO MazePacks()
    {
        var library = ScriptableObject.CreateInstance<MazePackLibrarySO>();
        library.MazePacks = new List<MazePackSO>
        {
            Pack(MazePackIDEnum.Tutorial, 3),
            Pack(MazePackIDEnum.Sq_S_0, 3),
            Pack(MazePackIDEnum.Sq_M_0, 4),
            Pack(MazePackIDEnum.Sq_L_0, 5),
            Pack(MazePackIDEnum.Sq_XL_0, 6),
        };
        return library;
    }

    public static MazePackSO Pack(MazePackIDEnum id, byte size)
    {
        var pack = ScriptableObject.CreateInstance<MazePackSO>();
        pack.name = id.ToString();
        SceneObject.Set(pack, "_id", id);
        pack._mazes = new List<MazeLightSO> { Maze(id + "_0", size, RenderingPresetIDEnum.Blue), Maze(id + "_1", size, RenderingPresetIDEnum.Green) };
        return pack;
    }

    /// <summary>A size x size grid from its top left cell to its bottom right one, with one broken wall.</summary>
    private static MazeLightSO Maze(string id, byte size, RenderingPresetIDEnum preset)
    {
        var maze = ScriptableObject.CreateInstance<MazeLightSO>();
        maze.name = id;
        foreach (var (field, value) in new (string, object)[]
        {
            ("id", id), ("rPID", preset), ("sP", new Vector2Byte(0, 0)), ("eP", new Vector2Byte((byte)(size - 1), (byte)(size - 1))),
            ("nbSeTC", 20 * size), ("nbTTC", size * size), ("co", new List<CollectibleData>()), ("en", new List<EnnemyData>()),
            ("lT", LatticeTypeEnum.RectangleGrid), ("w", size), ("h", size), ("dC", new List<Vector2Byte>()), ("tu", new List<TunnelData>()),
            ("x1s", "0,1"), ("y1s", "0,0"), ("x2s", "1,0"), ("y2s", "0,0"),
        })
            SceneObject.Set(maze, field, value);
        return maze;
    }

    private static RenderingPresetLibrarySO RenderingPresets()
    {
        var library = ScriptableObject.CreateInstance<RenderingPresetLibrarySO>();
        library.Default = Preset("Default", Color.white);
        library.Blue = Preset("Blue", new Color(0.2f, 0.4f, 1f));
        library.Red = Preset("Red", new Color(1f, 0.25f, 0.2f));
        library.Green = Preset("Green", new Color(0.2f, 0.8f, 0.3f));
        library.Purple = Preset("Purple", new Color(0.6f, 0.3f, 0.9f));
        library.Yellow = Preset("Yellow", new Color(1f, 0.85f, 0.2f));
        return library;
    }

    private static RenderingPresetSO Preset(string name, Color color)
    {
        var preset = ScriptableObject.CreateInstance<RenderingPresetSO>();
        preset.name = name;
        preset.Ambient_Color = color * 0.5f;
        preset.MainDL_Color = Color.white;
        preset.MainDL_Intensity = 1f;
        preset.MainDL_ShadowStrength = 0.5f;
        preset.Trail_ExploredColor = color;
        preset.Trail_StartColor = color;
        preset.Trail_EndColor = Color.white;
        preset.EndPoint_MatColor = color;
        preset.objectTintColorPPPID = color;
        preset.objectDarkModeTintColorPPPID = color * 0.3f;
        return preset;
    }

    private static SpriteLibrarySO Sprites()
    {
        var sprites = ScriptableObject.CreateInstance<SpriteLibrarySO>();
        foreach (var field in new[] { "Lock", "Unlock", "Picto_Timer", "Picto_Tile", "Picto_Collectible", "Picto_Tunnel", "Picto_Dark",
                     "Picto_Star", "Death", "MusicOnSprite", "MusicOffSprite", "SoundOnSprite", "SoundOffSprite" })
            SceneObject.Set(sprites, field, Resources.Load<Sprite>("Sprites/" + field));
        SceneObject.Set(sprites, "LevelSprites", SpriteRow("Level", 10));
        foreach (var shape in new[] { "Triangle", "Square", "Hexagon", "Circular", "Shape" })
            SceneObject.Set(sprites, shape + "MazeSprites", SpriteRow(shape + "Maze", 4));
        return sprites;
    }

    private static Sprite[] SpriteRow(string name, int count)
    {
        var row = new Sprite[count];
        for (int i = 0; i < count; i++)
            row[i] = Resources.Load<Sprite>("Sprites/" + name + "_" + i);
        return row;
    }
}
