namespace NetProtocol
{
	/// <summary>
	/// An item drawn in a lottery.
	/// </summary>
	public class lotteryItem
	{
	}
}
