/// <summary>
/// One good on sale: its row of the shop table.
/// </summary>
public class ShopCommodityItem
{
	public int commodity_id;
}
