using UnityEngine;

/// Holds the end-of-game screen's pictos of the game modes.
public class SQCGoodController : MonoBehaviour
{
}
