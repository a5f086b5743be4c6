// Stand-in for NGUI's UILabel: keeps its text.
using UnityEngine;

public class UILabel : UIWidget
{
    [SerializeField]
    private string _text = "";

    public string text
    {
        get { return _text; }
        set { _text = value ?? ""; }
    }
}
