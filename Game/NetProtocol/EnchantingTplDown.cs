namespace NetProtocol
{
	/// <summary>
	/// Reply 16001: a row of the enchanting table.
	/// </summary>
	public class EnchantingTplDown
	{
		public int equip_grade, enchanting_exp, enchanting_cost, convert_rate, diamond_cost;
	}
}
