// Stand-in for NGUI's UIInput: the typed text, also shown on its label.
using UnityEngine;

public class UIInput : MonoBehaviour
{
    public UILabel label;

    [SerializeField]
    private string _value = "";

    public string value
    {
        get { return _value; }
        set
        {
            _value = value ?? "";
            if (label != null)
            {
                label.text = _value;
            }
        }
    }
}
