using System;
using Basic.Managers;
using NetProtocol;
using PureMVC.Patterns;
using UnityEngine;

/// <summary>
/// The town HUD of the phone clients: the web HUD's menu, red dots and chat, with the player's
/// values on top and the top-right block, where the gift button opens the download gift. New chat
/// messages are shown as they come.
/// </summary>
public class TownUI : WebTownUI
{
    public UILabel txtName, txtLevel, txtCoin, txtDiamond, txtPs;
    public UIButton btnGift;

    protected override void _Init()
    {
        base._Init();
        EventManager.AddListener<Action>(ChatManager.instance, ChatManager.UPDATE_NEWS, _OnNews);
        EventManager.AddListener<Action>(TaskManager.instance, TaskManager.UPDATE_TASKS, UpdateRedDots);
        Pool.GetComponent<UIEventListener>(btnGift).onClick = go => Facade.Instance.SendNotification(TownNotes.SHOW_DOWN_GIFT_PANEL);
    }

    protected override void _Dispose()
    {
        EventManager.RemoveListener<Action>(ChatManager.instance, ChatManager.UPDATE_NEWS, _OnNews);
        EventManager.RemoveListener<Action>(TaskManager.instance, TaskManager.UPDATE_TASKS, UpdateRedDots);
        base._Dispose();
    }

    private void _OnNews()
    {
        Pool.GetComponent<WebChatPanel>(chat).UpdateNews();
    }

    public void UpdateContent()
    {
        UpdatePlayerInfo();
        UpdateRedDots();
    }

    public void UpdatePlayerInfo()
    {
        PlayerData me = PlayerManager.me;
        txtName.text = me.playerName;
        txtLevel.text = me.playerLevel.ToString();
        txtCoin.text = me.playerCoin.ToString();
        txtDiamond.text = me.playerDiamond.ToString();
    }

    /// <summary>
    /// The stamina goes on growing between the server's values.
    /// </summary>
    void Update()
    {
        UpdatePs();
    }

    /// <summary>
    /// The stamina estimated from the server's last 64016/64017, the player's until one comes.
    /// </summary>
    public void UpdatePs()
    {
        PlayerPhysicalStrengthManager ps = PlayerPhysicalStrengthManager.Instance;
        txtPs.text = (ps.LastUpdatePhyStrengthTime == 0 ? PlayerManager.me.playerPhysicalStrength : ps.NowPlayerPhyStrength) + "/" + PlayerManager.me.playerMaxPhysicalStrength;
    }

    public void UpdateSignMonth()
    {
        goShowSign.SetActive(SignInManager.instance.isOperate);
    }

    /// <summary>
    /// Opens the private chat with the player ChatProxy holds.
    /// </summary>
    public void ShowChat()
    {
        Pool.GetComponent<WebChatPanel>(chat).StartPrivateChat();
    }
}
