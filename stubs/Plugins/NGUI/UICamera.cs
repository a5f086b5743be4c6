// Stand-in for NGUI's UICamera: a tap on an object's collider sends it OnPress and OnClick and
// ends the touch; while disableTouch is set, no touch reaches any widget.
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public static bool disableTouch;

    public static void Notify(GameObject go, string funcName, object obj)
    {
        if (go && go.activeInHierarchy)
        {
            go.SendMessage(funcName, obj);
        }
    }

    /// <summary>A press or a release on the object; false when touch is off or it has no enabled collider.</summary>
    public static bool Press(GameObject go, bool isPressed)
    {
        Collider collider = go.GetComponent<Collider>();
        if (disableTouch || collider == null || !collider.enabled)
        {
            return false;
        }
        Notify(go, "OnPress", isPressed);
        if (!isPressed)
        {
            Input.ReleaseMouseButton();
        }
        return true;
    }

    /// <summary>A press, release and click on the object; false when no touch reaches it.</summary>
    public static bool Tap(GameObject go)
    {
        if (!Press(go, true))
        {
            return false;
        }
        Press(go, false);
        Notify(go, "OnClick", null);
        return true;
    }
}
