using Basic.Managers;
using NetProtocol;
using PureMVC.Patterns;

/// <summary>
/// The chat's state that outlives its panel: the channel (Enum_ChatType), the expanded view, the
/// server time of the last send and the player of the private chat.
/// </summary>
public class ChatProxy : Proxy
{
    public new const string NAME = "ChatProxy";

    public class PrivateChatTarget
    {
        public long playerId;
        public string playerName;
    }

    public int chatType = (int)Enum_ChatType.World;
    public int iLastSpeakTime;
    public bool isWebChatMax;
    public PrivateChatTarget privateChatTarget;

    public ChatProxy() : base(NAME) { }

    /// <summary>
    /// Sends a message to the current channel; a private one goes to the target player.
    /// </summary>
    public void SendNews(int kind, string text, long targetPlayerId)
    {
        ProtocolManager.Send((int)ChatProtocols.CHAT_MSG, new Send_msgUp { type = chatType, kind = kind, content = text, targetId = targetPlayerId });
    }

    /// <summary>
    /// Shows the messages of the channel that ChatManager keeps.
    /// </summary>
    public void GetChatData(int type)
    {
        EventManager.Dispatch(ChatManager.instance, ChatManager.UPDATE_NEWS);
    }
}
