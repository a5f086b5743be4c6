namespace NetProtocol
{
	/// <summary>
	/// Requests 24001 and 24002: the goods of a shop, or their refresh.
	/// </summary>
	public class ShopGoodsUp
	{
		public byte shopType;
	}
}
