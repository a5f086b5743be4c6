using UnityEngine;

/// <summary>
/// Where the main camera stands for one kind of scene.
/// </summary>
public class CameraData
{
    public enum Type
    {
        Town,
    }

    public Type type;
    public Vector3 position;
}
