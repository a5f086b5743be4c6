/*
 * Holds the announcement list the server sends. Init gives a fresh list and subscribes
 * _OnGetNoticesComplete to the announcement protocol, and Clear unsubscribes. Each successful
 * response empties and refills that same list object. A reference taken from updateNotices after
 * Init therefore follows later responses. When the refilled list is not empty, a PRE_NOTICES
 * notification goes out through the PureMVC facade.
 */
using UnityEngine;
using System.Collections.Generic;
using Basic.Managers;
using Basic.Net.Protocol;
using NetProtocol;
using PureMVC.Patterns;

/// <summary>
/// 内部通知与公告的管理器
/// 通知建议为可关闭的信息，如活动开启等信息
/// </summary>
public class InnerNoticesManager : IManager
{
    private static InnerNoticesManager _instance = new InnerNoticesManager();
    public static InnerNoticesManager instance
    {
        get
        {
            return _instance;
        }
    }

    /// <summary>
    /// Replaced only by Init; at other times it is cleared and refilled in place.
    /// </summary>
    private List<AnouncementDown> _updateNotices = new List<AnouncementDown>();
    public List<AnouncementDown> updateNotices
    {
        get
        {
            return _updateNotices;
        }
    }

    public void Init()
    {
        _updateNotices = new List<AnouncementDown>();
        ProtocolManager.instance.AddProtocolListener<PtAction<AnouncementDown[]>>((int)PTID.PT_GETANOUNCEMENTCTN, _OnGetNoticesComplete);
    }

    public void Clear()
    {
        ProtocolManager.instance.RemoveProtocolListener<PtAction<AnouncementDown[]>>((int)PTID.PT_GETANOUNCEMENTCTN, _OnGetNoticesComplete);
    }

    /// <summary>
    /// Adds two blank notices and sets local picture paths on entries 0 and 1 of the list, which
    /// are those two only when the list starts empty.
    /// </summary>
    private void _MockNotices()
    {
        for (int i = 0; i < 2; i++)
        {
            AnouncementDown tmp = new AnouncementDown();
            _updateNotices.Add(tmp);
        }

        _updateNotices[0].pic_url = "notices_pic/notices1.png";
        _updateNotices[1].pic_url = "notices_pic/notices2.png";
    }

    private void _OnGetNoticesComplete(int errCode, AnouncementDown[] down)
    {
        // A failed response changes nothing; a list replaces the notices of the one before.
        if (errCode != (int)SocketErrorCode.SUCCESSFUL)
        {
            return;
        }
        // Clear rather than a new list keeps the object returned by updateNotices current.
        _updateNotices.Clear();
        foreach (AnouncementDown d in down)
        {
            // Entries keep the order the server sends them in.
            _updateNotices.Add(d);
        }
        
        //发出消息，预下载图片
        if (_updateNotices.Count > 0)
        {
            // Sent whenever the list holds any notice.
            Facade.Instance.SendNotification("PRE_NOTICES");
        }
    }
}
