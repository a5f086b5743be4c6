/*
 * A Unity asset holding skill rows, each with its hero, level-up coin costs and text.
 */
using UnityEngine;

//技能表
[System.Serializable]
public class SkillTplItem
{
	public int id, hero_id, positon, base_lvup_coin, coin_bylv, base_display, display_bylv, hurt;
	public string name, desc, detail_desc, icon, skill_property_add;
}

public class SkillTpl : ScriptableObject
{
	public SkillTplItem[] tpls;
}
