// Stand-in for NGUI's UIPanel: the depth and alpha of the widgets under it, and its clip region.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    public int depth;
    public float alpha = 1f;

    public Vector2 clipSize;

    /// <summary>The corners of the clip region, centred on the panel: bottom left, top left, top right, bottom right.</summary>
    public Vector3[] worldCorners
    {
        get
        {
            Vector3 c = transform.position;
            float x = clipSize.x / 2, y = clipSize.y / 2;
            return new[] { c + new Vector3(-x, -y, 0), c + new Vector3(-x, y, 0), c + new Vector3(x, y, 0), c + new Vector3(x, -y, 0) };
        }
    }
}
