// Stand-in for NGUI's NGUITools.
using UnityEngine;

public static class NGUITools
{
    /// <summary>The first active camera that draws the layer, or null.</summary>
    public static Camera FindCameraForLayer(int layer)
    {
        foreach (Camera camera in Camera.allCameras)
        {
            if ((camera.cullingMask & (1 << layer)) != 0)
            {
                return camera;
            }
        }
        return null;
    }

    /// <summary>A new child of parent, on its layer, holding a T.</summary>
    public static T AddChild<T>(GameObject parent) where T : Component
    {
        GameObject go = new GameObject(typeof(T).Name);
        go.layer = parent.layer;
        go.transform.SetParent(parent.transform, false);
        return go.AddComponent<T>();
    }
}
