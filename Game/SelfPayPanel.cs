/*
 * Popup offering two payment choices. Before start it marks itself as a popup with a mask. On init
 * it finds its labels, background and buttons by child name and subscribes click handlers, which
 * _Dispose removes again. Each button runs the callback given through InitCallBack, if there is
 * one, then recycles the panel; clicking the mask recycles it without a callback.
 */
using System;
using UnityEngine;

public class SelfPayPanel : Panel
{

    private UILabel _txtXsolla;
    private UILabel _txtPaypal;
    private UISprite _imgBg;
    private UIButton _btnXsolla;
    private UIButton _btnPaypal;
    private Action _xsolla;
    private Action _payPal;

    protected override void _PreStart()
    {
        isPopup = true;
        hasMask = true;
    }

    protected override void _Init()
    {
        _InitReference();
        _InitListener();
    }

    private void _InitReference()
    {
        UILabel[] labels = GetComponentsInChildren<UILabel>(true);

        _txtXsolla = UIUtil.GetComponentByName<UILabel>(labels, "txtXsolla");
        _txtPaypal = UIUtil.GetComponentByName<UILabel>(labels, "txtPaypal");

        _imgBg = UIUtil.GetChildByName<UISprite>(gameObject, "imgBg");
        _btnXsolla = UIUtil.GetChildByName<UIButton>(gameObject, "btnXsolla");
        _btnPaypal = UIUtil.GetChildByName<UIButton>(gameObject, "btnPaypal");
    }

    private void _InitListener()
    {
        Pool.GetComponent<UIEventListener>(_btnXsolla).onClick += _OnClickBtnXsolla;
        Pool.GetComponent<UIEventListener>(_btnPaypal).onClick += _OnClickBtnPaypal;
        // Mask is the object Panel built in _Birth because _PreStart set hasMask, and _Birth
        // finishes before _Init runs, so the mask exists here.
        Pool.GetComponent<UIEventListener>(Mask).onClick += _OnExit;
    }

    private void _OnExit(GameObject go)
    {
        Pool.Recycle(gameObject);
    }

    /// <summary>
    /// Either action may be null; its button then only closes the panel.
    /// </summary>
    public void InitCallBack(Action xsolla, Action payPal)
    {
        _xsolla = xsolla;
        _payPal = payPal;
    }

    private void _OnClickBtnXsolla(GameObject go)
    {
        if (_xsolla != null)
        {
            _xsolla();
        }
        Pool.Recycle(gameObject);
    }

    private void _OnClickBtnPaypal(GameObject go)
    {
        if (_payPal != null)
        {
            _payPal();
        }
        Pool.Recycle(gameObject);
    }

    protected override void _Dispose()
    {
        Pool.GetComponent<UIEventListener>(_btnXsolla).onClick -= _OnClickBtnXsolla;
        Pool.GetComponent<UIEventListener>(_btnPaypal).onClick -= _OnClickBtnPaypal;
        Pool.GetComponent<UIEventListener>(Mask).onClick -= _OnExit;
    }
}
