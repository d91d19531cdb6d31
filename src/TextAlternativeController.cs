using System.Collections.Generic;
using TMPro;
using UnityEngine;

/// A text that shows one of its alternatives, chosen by TextsEnum (Texts is indexed by the enum's values).
[RequireComponent(typeof(TextMeshProUGUI))]
public class TextAlternativeController : MonoBehaviour
{
    public List<string> Texts = new List<string>();

    private TextsEnum _currentTextEnum;

    public TextsEnum CurrentTextEnum
    {
        get => _currentTextEnum;
        set
        {
            _currentTextEnum = value;
            GetComponent<TextMeshProUGUI>().text = (int)value < Texts.Count ? Texts[(int)value] : "";
        }
    }
}
