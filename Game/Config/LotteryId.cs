namespace Config
{
	/// <summary>
	/// The lotteries of the lottery table.
	/// </summary>
	public enum LotteryId
	{
		NORMAL = 1,
		ADVANCE = 2,
	}
}
