using NetProtocol;

/// <summary>
/// One backpack entry: the goods, its table row, its count and its kind.
/// </summary>
public class ItemGoods
{
	/// <summary>
	/// The goods table's type codes (GoodsEntity.type).
	/// </summary>
	public enum GoodsType
	{
		CHIPS = 2,
		GARBAGE = 4
	}

	public int goodsId;
	public GoodsEntity goodsEntity;
	public ushort num;
	public GoodsType goodsType;

	public void PackagingGoods(GoodsArray goods)
	{
		goodsId = goods.goodsId;
		num = (ushort)goods.goodsNum;
		goodsEntity = ItemManager.instance.GetGoodsEntity(goodsId);
		goodsType = goodsEntity == null ? 0 : (GoodsType)goodsEntity.type;
	}
}
