using UnityEngine;

/// <summary>
/// Drags the town camera by touch.
/// </summary>
public class CameraDragger : MonoBehaviour
{
    public bool isDraging;
}
