namespace NetProtocol
{
	/// <summary>
	/// The backpack entries that changed.
	/// </summary>
	public class BackPackChange
	{
		public GoodsArray[] goodsArray;
	}
}
