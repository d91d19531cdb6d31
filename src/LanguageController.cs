/*
 * Behaviour behind a static instance that holds a translation dictionary and a map from system
 * languages to ids, with methods for choosing a language, loading a file and looking up values.
 */
using System.Collections.Generic;
using UnityEngine;

public class LanguageController : MonoBehaviour
{
	private string languageId;

	public static LanguageController instance { get; private set; }

	public Dictionary<string, string> translation;

	private string ForcedLanguage;

	public Dictionary<SystemLanguage, string> languagesIds;

	private void Awake()
	{
	}

	public void setLanguageFromSystem()
	{
	}

	public void LoadLanguageFile()
	{
	}

	public string getValue(string param)
	{
		return default(string);
	}
}
