using UnityEngine;

//附魔表
[System.Serializable]
public class EnchantingTplItem
{
	public int equip_grade, enchanting_exp, enchanting_cost, convert_rate, diamond_cost;

	/// <summary>
	/// Nothing is worked out from the fields of this row, so there is nothing to reset.
	/// </summary>
	public void ClearEnchantingData()
	{
	}
}

public class EnchantingTpl : ScriptableObject
{
	public EnchantingTplItem[] tpls;
}
