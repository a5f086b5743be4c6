// Stand-in for NGUI's UIWidget: keeps its size, depth and colour so the screen can be printed.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public enum Pivot
    {
        TopLeft,
        Top,
        TopRight,
        Left,
        Center,
        Right,
        BottomLeft,
        Bottom,
        BottomRight
    }

    [SerializeField]
    private Color _color = Color.white;
    [SerializeField]
    private int _width = 100;
    [SerializeField]
    private int _height = 100;
    [SerializeField]
    private int _depth;

    public Color color
    {
        get { return _color; }
        set { _color = value; }
    }

    public float alpha
    {
        get { return _color.a; }
        set { _color.a = value; }
    }

    public virtual int width
    {
        get { return _width; }
        set { _width = value; }
    }

    public virtual int height
    {
        get { return _height; }
        set { _height = value; }
    }

    public int depth
    {
        get { return _depth; }
        set { _depth = value; }
    }

    /// <summary>Snaps the widget to whole pixels at its art's size: art has no size here, so it keeps its own.</summary>
    public virtual void MakePixelPerfect()
    {
    }
}
