// Stand-in for NGUI's UIButton: a disabled button turns its collider off, so no touch reaches it.
using UnityEngine;

public class UIButton : MonoBehaviour
{
    public GameObject tweenTarget;

    public bool isEnabled
    {
        get { return enabled && collider != null && collider.enabled; }
        set
        {
            if (collider != null)
            {
                collider.enabled = value;
            }
            else
            {
                enabled = value;
            }
        }
    }
}
