/*
 * Shows the guild's mercenaries in two views: every mercenary in a three-column grid, or the
 * player's own dispatched ones in one column with empty slots up to the guild maximum. _showAll
 * picks the view and UpdateContent redraws it from the GuildProxy data. Choosing "mine" redraws at
 * once, while choosing "all" only sends GET_ALL_MERCENARIES, so that view changes only when
 * UpdateContent is next called. The dispatch button checks free slots before asking for the
 * selection panel.
 */
using UnityEngine;
using Basic.Managers;
using Basic;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using GameDefines;
using System.Collections.Generic;

public class GuildMercenaryPanel : Panel
{
    UIButton _btnClose;
    UIButton _btnMyMercenaries, _btnAllMercenaries;
    AsynPhalanx _phxAllMercenaries;
    UILabel _txtAllMercenaries;
    AsynPhalanx _phxMyMercenaries;
    UILabel _txtMyMercenaries;
    UIButton _btnDesc, _btnDispatch;
    Component _myMercenaries, _allMercenaries;

    /// <summary>
    /// True selects the all-mercenaries view in UpdateContent; each tab click sets it before the
    /// redraw or the request.
    /// </summary>
    bool _showAll = true;
    /// <summary>
    /// Looked up from the facade on every access rather than cached, so it always returns the
    /// currently registered proxy.
    /// </summary>
    GuildProxy _proxy
    {
        get
        {
            return Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
        }
    }

    protected override void _PreStart()
    {
        hasMask = true;
    }

    protected override void _Init()
    {
        _InitReference();
        _InitListener();
    }

    private void _InitReference()
    {
        _btnClose = UIUtil.GetChildByName<UIButton>(gameObject, "btnClose");
        _btnMyMercenaries = UIUtil.GetChildByName<UIButton>(gameObject, "btnMyMercenaries", true);
        _btnAllMercenaries = UIUtil.GetChildByName<UIButton>(gameObject, "btnAllMercenaries", true);
        _allMercenaries = UIUtil.GetChildByName<Component>(gameObject, "AllMercenaries");
        _phxAllMercenaries = UIUtil.GetChildByName<AsynPhalanx>(_allMercenaries.gameObject, "phxAllMercenaries", true);
        _txtAllMercenaries = UIUtil.GetChildByName<UILabel>(_allMercenaries.gameObject, "txtAllMercenaries", true);
        _myMercenaries = UIUtil.GetChildByName<Component>(gameObject, "MyMercenaries");
        _phxMyMercenaries = UIUtil.GetChildByName<AsynPhalanx>(_myMercenaries.gameObject, "phxMyMercenaries", true);
        _txtMyMercenaries = UIUtil.GetChildByName<UILabel>(_myMercenaries.gameObject, "txtMyMercenary", true);
        _btnDesc = UIUtil.GetChildByName<UIButton>(_myMercenaries.gameObject, "btnDesc", true);
        _btnDispatch = UIUtil.GetChildByName<UIButton>(_myMercenaries.gameObject, "btnDispatch", true);
    }

    private void _InitListener()
    {
        Pool.GetComponent<UIEventListener>(_btnClose).onClick += _OnClickBtnClose;
        Pool.GetComponent<UIEventListener>(_btnMyMercenaries).onClick += _OnClickBtnMyMercenaries;
        Pool.GetComponent<UIEventListener>(_btnAllMercenaries).onClick += _OnClickBtnAllMercenaries;
        Pool.GetComponent<UIEventListener>(_btnDesc).onClick += _OnClickBtnDesc;
        Pool.GetComponent<UIEventListener>(_btnDispatch).onClick += _OnClickBtnDispatch;
    }

    protected override void _Dispose()
    {
        Pool.GetComponent<UIEventListener>(_btnClose).onClick -= _OnClickBtnClose;
        Pool.GetComponent<UIEventListener>(_btnMyMercenaries).onClick -= _OnClickBtnMyMercenaries;
        Pool.GetComponent<UIEventListener>(_btnAllMercenaries).onClick -= _OnClickBtnAllMercenaries;
        Pool.GetComponent<UIEventListener>(_btnDesc).onClick -= _OnClickBtnDesc;
        Pool.GetComponent<UIEventListener>(_btnDispatch).onClick -= _OnClickBtnDispatch;
    }


    private void _OnClickBtnClose(UnityEngine.GameObject go)
    {
        Facade.Instance.SendNotification(Notifications.HIDE_MERCENARY_PANEL);
    }

    private void _OnClickBtnMyMercenaries(UnityEngine.GameObject go)
    {
        _showAll = false;
        UpdateContent();
    }

    private void _OnClickBtnAllMercenaries(UnityEngine.GameObject go)
    {
        _showAll = true;
        Facade.Instance.SendNotification(Notifications.GET_ALL_MERCENARIES);
    }
    
    private void _OnClickBtnDesc(UnityEngine.GameObject go)
    {
        DescPanel panel = Pool.GetUI<DescPanel>("GUI_DescPanel");
        string title = "gui_Notice";
        string desc = Basic.Managers.OTManager.Get("guild_mercenary_desc");
        panel.UpdateDescPanel(title, desc);
    }

    private void _OnClickBtnDispatch(UnityEngine.GameObject go)
    {
        // With as many mercenaries as the guild maximum or more, a hint is shown instead of
        // opening the selection panel; at exactly the maximum the hint also appears.
        if (_proxy.myMercenaries.Count>= GuildManager.instance.mercenaryMaxAmount)
        {
            string hint = OTManager.Get("no_position_for_dispatching");
            Hint.Show(hint);
        }
        else
        {
            Facade.Instance.SendNotification(Notifications.SHOW_SELECT_MERCENARY_PANEL);
        }
    }

    /// <summary>
    /// Public entry point for redrawing; it reads the proxy fresh, so it also serves to refresh
    /// after the proxy's lists change.
    /// </summary>
    public void UpdateContent()
    {
        if (_showAll)
        {
            UpdateContentAsAll();
        }
        else
        {
            UpdateContentAsMine();
        }
    }

    private void UpdateContentAsAll()
    {
        _myMercenaries.gameObject.SetActive(false);
        _allMercenaries.gameObject.SetActive(true);

        NetProtocol.GuildMercenaryDown[] data = _proxy.allMercenaries;
        // Rounds up to whole rows of three: 7 entries give (7+2)/3 = 3 rows, 6 give 2, and an
        // empty array gives 0.
        int row =(data.Length+2) / 3;
        _phxAllMercenaries.Build<GuildAllMercenaryItem, NetProtocol.GuildMercenaryDown>(row, 3, data);

        // The tab for the view on screen is disabled and the other enabled, which also blocks
        // re-clicking the active tab.
        _btnAllMercenaries.isEnabled = false;
        _btnMyMercenaries.isEnabled = true;
    }

    private void UpdateContentAsMine()
    {
        _myMercenaries.gameObject.SetActive(true);
        _allMercenaries.gameObject.SetActive(false);

        // Sized to the guild maximum so empty slots show as null entries: with a maximum of 3 and
        // one mercenary, the grid gets the mercenary followed by two nulls.
        NetProtocol.GuildMercenaryDown[] data = new NetProtocol.GuildMercenaryDown[GuildManager.instance.mercenaryMaxAmount];
        List<NetProtocol.GuildMercenaryDown> myMercenaries = _proxy.myMercenaries;
        _txtMyMercenaries.text = OTManager.instance.GetOT("dispatch_amount", myMercenaries.Count.ToString(), GuildManager.instance.mercenaryMaxAmount.ToString());
        // List.CopyTo throws when the list is longer than the array, so myMercenaries must not
        // exceed mercenaryMaxAmount here.
        myMercenaries.CopyTo(data, 0);

        // Builds one column with one row per slot, so the row count always equals the guild
        // maximum.
        _phxMyMercenaries.Build<GuildMyMercenaryItem, NetProtocol.GuildMercenaryDown>(GuildManager.instance.mercenaryMaxAmount, 1, data);

        _btnAllMercenaries.isEnabled = true;
        _btnMyMercenaries.isEnabled = false;
    }
}
