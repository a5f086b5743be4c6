namespace NetProtocol
{
	/// <summary>
	/// The whole backpack.
	/// </summary>
	public class ItemData
	{
		public GoodsArray[] goodsArray;
	}
}
