using UnityEngine;

/// <summary>The player's progression flags, kept in PlayerPrefs.</summary>
public class DataManager
{
	public bool GetBoolProgression(string key, bool defaultValue)
	{
		return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) == 1;
	}

	public void SetBoolProgression(string key, bool value)
	{
		PlayerPrefs.SetInt(key, value ? 1 : 0);
		PlayerPrefs.Save();
	}
}
