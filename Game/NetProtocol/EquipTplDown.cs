/*
 * One row of the equipment table as the server sends it: its text, every stat bonus, the forging
 * and level-up costs, and its grade colour.
 */
namespace NetProtocol
{
	/// <summary>
	/// Reply 16003: a row of the equipment table.
	/// </summary>
	public class EquipTplDown
	{
		public int id;
		public string name, desc, icon;
		public int strength, intelligence, agility, maxhealth, maxenergy, attack, magic, defense, antimagic, phycrit, magiccrit,
			hpspeed, mpspeed, phypen, magicpen, vampire, cure, dodge, energycostdec, attackdistance, attackspeed, movespeed;
		public int forgingcost, forginglevel, lvup_need_coin;
		/// <summary>
		/// Held as text, unlike the numeric costs beside it.
		/// </summary>
		public string lvup_need_items;
		public int gradeColor;
	}
}
