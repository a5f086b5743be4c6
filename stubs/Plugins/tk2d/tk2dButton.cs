// Stand-in for tk2d's tk2dButton: while disableTouch is set, no tk2d button takes a touch.
using UnityEngine;

public class tk2dButton : MonoBehaviour
{
    public static bool disableTouch;
}
