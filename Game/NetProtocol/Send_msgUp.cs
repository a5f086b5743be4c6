namespace NetProtocol
{
	/// <summary>
	/// Request 23001: a chat message to a channel; targetId is the player of a private message.
	/// </summary>
	public class Send_msgUp
	{
		public int type, kind;
		public string content;
		public long targetId;
	}
}
