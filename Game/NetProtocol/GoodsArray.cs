namespace NetProtocol
{
	/// <summary>
	/// A backpack entry: goods and count.
	/// </summary>
	public class GoodsArray
	{
		public int goodsId;
		public int goodsNum;
	}
}
