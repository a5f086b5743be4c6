using System;
using UnityEngine;
using Basic.Managers;

/// <summary>
/// A message box: its text, an OK button and, on GUI_Alert, a Cancel button. A button runs its
/// callback, then closes the box.
/// </summary>
public class Alert : Panel
{
    private UIButton _btnOK;
    private UIButton _btnCancel;
    private Action _onOK;
    private Action _onCancel;
    private bool _isMaskEnableTouch;

    protected override bool _isAlert
    {
        get { return true; }
    }

    public string content
    {
        set { UIUtil.GetChildByName<UILabel>(gameObject, "txtContent").text = value; }
    }

    /// <summary>
    /// Whether a tap on the mask closes the box; on again for each box shown.
    /// </summary>
    public bool isMaskEnableTouch
    {
        set { _isMaskEnableTouch = value; }
    }

    public void RegisterOnOK(Action onOK)
    {
        _onOK = onOK;
    }

    public void SetAlertInfo(string text, Action onOK, Action onCancel = null)
    {
        content = text;
        _onOK = onOK;
        _onCancel = onCancel;
    }

    /// <summary>
    /// Tells that the diamonds are too few: the given text, else the usual one.
    /// </summary>
    public void ShowDiamondNotEnough(string text)
    {
        SetAlertInfo(string.IsNullOrEmpty(text) ? OTManager.Get("diamond_not_enough") : text, null);
    }

    protected override void _Init()
    {
        _onOK = null;
        _onCancel = null;
        _isMaskEnableTouch = true;
        _btnOK = UIUtil.GetChildByName<UIButton>(gameObject, "btnOK");
        _btnCancel = UIUtil.GetChildByName<UIButton>(gameObject, "btnCancel");
        Pool.GetComponent<UIEventListener>(_btnOK).onClick += _OnClickOK;
        if (_btnCancel != null)
        {
            Pool.GetComponent<UIEventListener>(_btnCancel).onClick += _OnClickCancel;
        }
        Pool.GetComponent<UIEventListener>(Mask).onClick += _OnClickMask;
    }

    protected override void _Dispose()
    {
        Pool.GetComponent<UIEventListener>(_btnOK).onClick -= _OnClickOK;
        if (_btnCancel != null)
        {
            Pool.GetComponent<UIEventListener>(_btnCancel).onClick -= _OnClickCancel;
        }
        Pool.GetComponent<UIEventListener>(Mask).onClick -= _OnClickMask;
    }

    private void _OnClickOK(GameObject go)
    {
        if (_onOK != null)
        {
            _onOK();
        }
        Pool.Recycle(gameObject);
    }

    private void _OnClickCancel(GameObject go)
    {
        if (_onCancel != null)
        {
            _onCancel();
        }
        Pool.Recycle(gameObject);
    }

    private void _OnClickMask(GameObject go)
    {
        if (_isMaskEnableTouch)
        {
            Pool.Recycle(gameObject);
        }
    }
}
