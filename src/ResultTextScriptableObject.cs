using System.Collections.Generic;
using UnityEngine;

/// The result texts of the end-of-game screen, indexed by TextsEnum's values.
public class ResultTextScriptableObject : ScriptableObject
{
    public List<string> Texts = new List<string>();
}
