// Stand-in for NGUI's UIScrollView: nothing scrolls here, so resetting keeps the content where it is.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    public UIWidget.Pivot contentPivot;

    public void ResetPosition()
    {
    }

    public void ResetPositionToBottom()
    {
    }
}
