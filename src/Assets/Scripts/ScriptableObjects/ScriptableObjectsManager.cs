/*
 * Global static references to the game's configuration assets; each stays null until something
 * assigns it, since nothing here loads them.
 */
using UnityEngine;

public static class ScriptableObjectsManager
{
	public static GameConfigSO GameConfig;
	public static SettingsSO Settings;
	public static PrefabLibrarySO PrefabLibrary;
	public static SpriteLibrarySO SpriteLibrary;
	public static RenderingPresetLibrarySO RenderingPresetLibrary;
	public static MazePackLibrarySO MazePackLibrary;
	public static AudioSO Audio;
}
