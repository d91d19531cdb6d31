using UnityEngine;

/// <summary>The game scene's notification area.</summary>
public class NotificationController : MonoBehaviour
{
}
