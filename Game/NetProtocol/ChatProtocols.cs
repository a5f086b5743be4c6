namespace NetProtocol
{
	/// <summary>
	/// Protocol codes of the chat: a sent message, and each message the server hands out (Get_msgDown).
	/// </summary>
	public enum ChatProtocols
	{
		CHAT_MSG = 23001,
	}
}
