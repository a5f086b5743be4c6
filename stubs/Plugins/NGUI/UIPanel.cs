// Stand-in for NGUI's UIPanel: the depth and alpha of the widgets under it.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    public int depth;
    public float alpha = 1f;
}
