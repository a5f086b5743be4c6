// Stand-in for NGUI's UICamera: while disableTouch is set, no touch reaches any widget.
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public static bool disableTouch;
}
