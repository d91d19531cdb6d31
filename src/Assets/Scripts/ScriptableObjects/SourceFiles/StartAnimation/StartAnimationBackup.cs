/*
 * Plain data holder for camera clip planes, the camera, ground and maze Z values, and a rotation.
 */
using UnityEngine;

public class StartAnimationBackup
{
    public float CameraZ;
    public float CameraNearClipPlane;
    public float CameraFarClipPlane;

    public float GroundZ;
    public float MazeZ;

    public Vector3 DLRotation;
}
