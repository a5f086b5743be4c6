using UnityEngine;

/// <summary>
/// Keeps the depths of windows that overlap one another apart.
/// </summary>
public class MutualDepthController : MonoBehaviour
{
}
