using System.Collections.Generic;
using UnityEngine;

/// The lock over a block of the catalog, opening its launcher.
public class BlockLockerUIController : MonoBehaviour
{
    [SerializeField] private GameLauncherUIController _launcher;
    [SerializeField] private List<BlockLockerUIController> _activeLinks = new List<BlockLockerUIController>();

    public bool hasBeenActivable;

    public GameLauncherUIController Launcher => _launcher;

    /// The lockers that open with this one.
    public List<BlockLockerUIController> ActiveLinks => _activeLinks;

    public void Unlock()
    {
        hasBeenActivable = true;
        gameObject.SetActive(false);
    }
}
