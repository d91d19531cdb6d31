using UnityEngine;

/// <summary>The game scene's picto notification panel.</summary>
public class PictoNotificationPanelUIController : MonoBehaviour
{
}
