namespace NetProtocol
{
	/// <summary>
	/// Reply 16002: a row of the skill table.
	/// </summary>
	public class SkillTplDown
	{
		public int id, hero_id, positon, base_lvup_coin, coin_bylv, base_display, display_bylv, hurt;
		public string name, desc, detail_desc, icon, skill_property_add;
	}
}
