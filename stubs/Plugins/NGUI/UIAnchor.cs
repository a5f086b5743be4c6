// Stand-in for NGUI's UIAnchor: the camera whose view it sticks to.
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
    public Camera uiCamera;
}
