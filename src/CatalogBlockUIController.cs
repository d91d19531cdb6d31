using UnityEngine;

/// A block of launchers in the catalog.
public class CatalogBlockUIController : MonoBehaviour
{
}
