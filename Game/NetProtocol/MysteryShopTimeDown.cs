namespace NetProtocol
{
	/// <summary>
	/// Message 24003: a timed shop (ShopCommodity.ShopType) appeared at a server time.
	/// </summary>
	public class MysteryShopTimeDown
	{
		public byte shopType;
		public int showTime;
	}
}
