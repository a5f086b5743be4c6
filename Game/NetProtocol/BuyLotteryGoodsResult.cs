namespace NetProtocol
{
	/// <summary>
	/// A lottery draw: the items, the heroes held before and the lottery.
	/// </summary>
	public class BuyLotteryGoodsResult
	{
		public lotteryItem[] Item;
		public lotteryHero[] hero;
		public int lotteryId;
	}
}
