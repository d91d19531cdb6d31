using System.Collections.Generic;
using UnityEngine;

/// Hands out the scene's shared assets by type.
public class IOCController : MonoBehaviour
{
    public static IOCController instance;

    [SerializeField] private List<ScriptableObject> _scriptableObjects = new List<ScriptableObject>();

    private void Awake()
    {
        instance = this;
    }

    public T FindSO<T>() where T : ScriptableObject
    {
        return (T)_scriptableObjects.Find(so => so is T);
    }
}
