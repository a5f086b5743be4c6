namespace NetProtocol
{
	/// <summary>
	/// Protocol codes of buffs and the message board.
	/// </summary>
	public enum FunctionProtocols
	{
		PLAYER_GET_BUFF_UP = 19001,
		GET_MESSAGE_BOARD_LIST_UP = 19002,
	}
}
