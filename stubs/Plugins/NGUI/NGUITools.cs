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
}
