namespace NetProtocol
{
	/// <summary>
	/// Protocol codes of the lottery.
	/// </summary>
	public enum LotteryProtocol
	{
		GET_ALL_BLESS_LOG_UP = 20001,
	}
}
