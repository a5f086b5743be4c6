/*
 * A Unity asset holding the shop table's rows. ShopGoodsManager finds a row by commodity_id and
 * picks a shop's goods by comparing the row's shoptype byte with a ShopType cast to byte.
 */
using UnityEngine;

//商店表
[System.Serializable]
public class ShopCommodity
{
	public int commodity_id, type_id;
	public string commodity_name;
	public byte shoptype, commidity_flag, currency_type;
	public int price, discount;
	public ExtraRewards[] extra_rewards;

	/// <summary>
	/// The server's shop codes; the town's names are the same shops.
	/// </summary>
	public enum ShopType
	{
		SHOP_TYPE_NONE,
		SHOP_TYPE_NORMAL,
		SHOP_TYPE_PVP,
		SHOP_TYPE_EXPEDITION,
		SHOP_TYPE_GUILD,
		SHOP_TYPE_MYSTERY,
		SHOP_TYPE_BLACK,
		SHOP_TYPE_INTERSTELLAR_LOTTERY,
		/// <summary>
		/// These aliases share the values of the server codes, so either name casts to the same
		/// shoptype byte.
		/// </summary>
		s_SHIP_SHOP = SHOP_TYPE_NORMAL,
		MYSTERY_REAL_ITEM_SHOP = SHOP_TYPE_MYSTERY,
		MYSTERY_FAIRY_CRYSTAL_SHOP = SHOP_TYPE_BLACK,
		TEAM_GUILD_SHOP = SHOP_TYPE_GUILD,
	}

	public enum CurrencyType
	{
		/// <summary>
		/// Numbering starts at 1, so no currency type has the value 0.
		/// </summary>
		CURRENCY_TYPE_DIAMOND = 1,
		CURRENCY_TYPE_CONTRIBUTE,
		CURRENCY_TYPE_PVP_POINTS,
		CURRENCY_TYPE_EXPEDITION_POINTS,
	}

	[System.Serializable]
	public class ExtraRewards
	{
		public int index, rewardsNum;
	}
}

public class ShopCommodityTpl : ScriptableObject
{
	public ShopCommodity[] tpls;
}
