using UnityEngine;

/// <summary>A collectible of a maze with the transform it flies in from.</summary>
public class CollectibleFlyingData
{
    public CollectibleData Data { get; }
    public Vector3 Position { get; }
    public Quaternion Rotation { get; }
    public Vector3 Scale { get; }

    public CollectibleFlyingData(CollectibleData data, Vector3 position, Quaternion rotation, Vector3 scale)
    {
        Data = data;
        Position = position;
        Rotation = rotation;
        Scale = scale;
    }
}
