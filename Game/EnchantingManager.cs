using System;

/// <summary>
/// Enchanting of equipment, by the enchanting table.
/// </summary>
public class EnchantingManager
{
	private static EnchantingManager _instance = new EnchantingManager();
	public static EnchantingManager instance
	{
		get { return _instance; }
	}

	/// <summary>
	/// The level the exp reaches on equipment of the grade colour: the rows of that grade whose exp
	/// it has.
	/// </summary>
	public int GetEnchantingLevel(int enchantExp, int gradeColor)
	{
		return Array.FindAll(TPLManager.instance.enchantingTplItems, it => it.equip_grade == gradeColor && enchantExp >= it.enchanting_exp).Length;
	}
}
