using UnityEngine;

/// <summary>An ennemy of a maze with the transform it flies in from.</summary>
public class EnnemyFlyingData
{
    public EnnemyData Data { get; }
    public Vector3 Position { get; }
    public Quaternion Rotation { get; }
    public Vector3 Scale { get; }

    public EnnemyFlyingData(EnnemyData data, Vector3 position, Quaternion rotation, Vector3 scale)
    {
        Data = data;
        Position = position;
        Rotation = rotation;
        Scale = scale;
    }
}
