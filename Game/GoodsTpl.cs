using UnityEngine;

//物品表
[System.Serializable]
public class GoodsEntity
{
	public int id;
	public string goods_name, desc1, icon, part;
	public int type, subtype, quality, sell_price;
	public int forgingCost;
	/// <summary>
	/// The goods and counts that forging this one takes.
	/// </summary>
	public GoodsSpec[] forgingMaterials;
	/// <summary>
	/// The equipment this goods can forge.
	/// </summary>
	public int[] equipments;
}

public class GoodsTpl : ScriptableObject
{
	public GoodsEntity[] tpls;
}
