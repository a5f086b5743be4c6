using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The main camera's control: where it stands for each kind of scene.
/// </summary>
public class CameraControl
{
    private static CameraControl _instance = new CameraControl();

    public static CameraControl instance
    {
        get { return _instance; }
    }

    /// <summary>
    /// Drags the town camera; none until the town has one.
    /// </summary>
    public CameraDragger dragger;

    public List<CameraData> cameraData = new List<CameraData> { new CameraData { type = CameraData.Type.Town } };

    /// <summary>
    /// Puts the main camera where the kind of scene has it.
    /// </summary>
    public void Change(CameraData.Type type)
    {
        Camera.main.transform.position = cameraData.Find(it => it.type == type).position;
    }
}
