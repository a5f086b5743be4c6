namespace NetProtocol
{
	/// <summary>
	/// Replies 24001 and 24002: the goods on sale, the refreshes done today and the hour of the
	/// daily refresh.
	/// </summary>
	public class ShopGoodsDown
	{
		public int refreshNum, updateTime;
		public ShopCommodityItem[] goods;
	}
}
