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
