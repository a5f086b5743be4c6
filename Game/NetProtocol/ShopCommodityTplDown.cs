namespace NetProtocol
{
	/// <summary>
	/// Reply 16019: a row of the shop table.
	/// </summary>
	public class ShopCommodityTplDown
	{
		public int commodity_id, type_id;
		public string commodity_name;
		public byte shoptype, commidity_flag, currency_type;
		public int price, discount;
		public ExtraRewardsDown[] extra_rewards;
	}
}
