/*
 * Init adds a single listener for CHAT_MSG, and Clear removes it. A message that arrives is filed
 * by its type into one of the three channel lists, at index 0, so the newest comes first.
 */
using System.Collections.Generic;
using Basic.Managers;
using Basic.Net.Protocol;
using NetProtocol;

/// <summary>
/// The chat messages the server hands out, newest first per channel; each one that comes is the
/// event UPDATE_NEWS.
/// </summary>
public class ChatManager : IManager
{
    public const string UPDATE_NEWS = "UPDATE_NEWS";

    private static ChatManager _instance = new ChatManager();
    public static ChatManager instance
    {
        get { return _instance; }
    }

    public List<Get_msgDown> newsWorld = new List<Get_msgDown>();
    public List<Get_msgDown> newsGuild = new List<Get_msgDown>();
    public List<Get_msgDown> newsPrivate = new List<Get_msgDown>();

    public void Init()
    {
        ProtocolManager.AddListener<PtAction<Get_msgDown>>((int)ChatProtocols.CHAT_MSG, _OnMsg);
    }

    public void Clear()
    {
        ProtocolManager.RemoveListener<PtAction<Get_msgDown>>((int)ChatProtocols.CHAT_MSG, _OnMsg);
    }

    private void _OnMsg(int errCode, Get_msgDown down)
    {
        // An error reply or an empty message stores nothing and raises no event.
        if (errCode != (int)SocketErrorCode.SUCCESSFUL || down == null)
        {
            return;
        }
        // A type that is none of the three channels is stored nowhere, yet UPDATE_NEWS still
        // fires.
        switch (down.type)
        {
            case (int)Enum_ChatType.World:
                newsWorld.Insert(0, down);
                break;
            case (int)Enum_ChatType.Guild:
                newsGuild.Insert(0, down);
                break;
            case (int)Enum_ChatType.Private:
                newsPrivate.Insert(0, down);
                break;
        }
        // The event carries no data, and its sender is this manager, so listeners must register on
        // ChatManager.instance and then read the lists.
        EventManager.Dispatch(this, UPDATE_NEWS);
    }
}
