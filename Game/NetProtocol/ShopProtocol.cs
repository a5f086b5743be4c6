namespace NetProtocol
{
	/// <summary>
	/// Protocol codes of the shops.
	/// </summary>
	public enum ShopProtocol
	{
		GET_SHOP_GOODS_UP = 24001,
		REFRESH_SHOP_GOODS_UP = 24002,
		MYSTERY_SHOP_TIME_DOWN = 24003,
	}
}
