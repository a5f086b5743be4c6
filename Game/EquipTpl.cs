/*
 * A ScriptableObject asset whose tpls array holds the equipment table's rows, each with an id,
 * texts, stat bonuses, forging and level-up costs, and a grade colour.
 */
using UnityEngine;

//装备表
[System.Serializable]
public class EquipTplItem
{
	public int id;
	public string name, desc, icon;
	public int strength, intelligence, agility, maxhealth, maxenergy, attack, magic, defense, antimagic, phycrit, magiccrit,
		hpspeed, mpspeed, phypen, magicpen, vampire, cure, dodge, energycostdec, attackdistance, attackspeed, movespeed;
	public int forgingcost, forginglevel, lvup_need_coin;
	public string lvup_need_items;
	public int gradeColor;
}

public class EquipTpl : ScriptableObject
{
	public EquipTplItem[] tpls;
}
