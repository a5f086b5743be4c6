// Stand-in for NGUI's UICamera: a tap on an object's collider sends it OnPress and OnClick and
// ends the touch; while disableTouch is set, no touch reaches any widget, and an open window's mask
// (a collider covering the screen) takes the touches of everything beneath it.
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

    /// <summary>A press or a release on the object; false when touch is off, it has no enabled collider or a mask lies over it.</summary>
    public static bool Press(GameObject go, bool isPressed)
    {
        Collider collider = go.GetComponent<Collider>();
        if (disableTouch || collider == null || !collider.enabled || _UnderMask(go))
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

    /// <summary>Whether an active collider covering the screen lies in a panel deeper than the object's (any panel when it is under none).</summary>
    private static bool _UnderMask(GameObject go)
    {
        int depth = _PanelDepth(go.transform);
        foreach (GameObject root in Loop.Roots())
        {
            foreach (BoxCollider mask in root.GetComponentsInChildren<BoxCollider>())
            {
                if (mask.enabled && mask.size.x >= Screen.width && mask.size.y >= Screen.height && _PanelDepth(mask.transform) > depth)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>The depth of the nearest UIPanel holding t; int.MinValue under none.</summary>
    private static int _PanelDepth(Transform t)
    {
        for (; t != null; t = t.parent)
        {
            UIPanel panel = t.GetComponent<UIPanel>();
            if (panel != null)
            {
                return panel.depth;
            }
        }
        return int.MinValue;
    }
}
