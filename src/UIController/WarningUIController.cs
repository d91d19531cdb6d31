/*
 * Holds a serialized RectTransform for a warning element.
 */
using UnityEngine;
using DG.Tweening;

public class WarningUIController : MonoBehaviour
{
    [SerializeField] RectTransform _rTransform;

    public void ShowWarningAndEnableAutoPilot()
    {

    }
}
