using UnityEngine;

/// The component that AdController adds beside itself on the managers' object.
public class AdScheduler : MonoBehaviour
{
}
