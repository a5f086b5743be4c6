using UnityEngine;

/// <summary>
/// A window to type the text of an input field on the phone, shown for the field's label; OK puts
/// the text into the field and closes.
/// </summary>
public class InputPanel : Panel
{
    public UIInput input;
    public UIButton btnOK;
    private UIInput _target;

    public static void Show(UILabel target)
    {
        InputPanel panel = Pool.GetUI<InputPanel>("GUI_InputPanel");
        panel._target = target.GetComponent<UIInput>();
        panel.input.value = panel._target.value;
    }

    protected override void _Init()
    {
        Pool.GetComponent<UIEventListener>(btnOK).onClick += _OnClickOK;
    }

    protected override void _Dispose()
    {
        Pool.GetComponent<UIEventListener>(btnOK).onClick -= _OnClickOK;
    }

    private void _OnClickOK(GameObject go)
    {
        _target.value = input.value;
        ToClosePanel();
    }
}
