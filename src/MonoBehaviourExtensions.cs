using UnityEngine;

public static class MonoBehaviourExtensions
{
    /// A pause of the given seconds (real time) for a coroutine of this behaviour.
    public static WaitForSecondsRealtime Wait(this MonoBehaviour behaviour, float seconds)
    {
        return new WaitForSecondsRealtime(seconds);
    }
}
