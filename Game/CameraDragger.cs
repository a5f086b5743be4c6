using UnityEngine;

/// <summary>
/// Drags the town camera by touch, between the town's left and right edges (camera x).
/// </summary>
public class CameraDragger : MonoBehaviour
{
    public bool isDragging;
    public float left, right;

    void Awake()
    {
        CameraControl.instance.dragger = this;
    }

    /// <summary>
    /// Takes the camera to the town's left edge, its middle or its right edge.
    /// </summary>
    public void AutoDrag(DragAlign align)
    {
        isDragging = false;
        Vector3 position = transform.position;
        position.x = align == DragAlign.Left ? left : align == DragAlign.Right ? right : (left + right) / 2;
        transform.position = position;
    }
}
