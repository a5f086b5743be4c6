using System.Collections.Generic;
using UnityEngine;

//英雄表
[System.Serializable]
public class HeroTplItem
{
	public int id;
	public string name, icon;
	/// <summary>
	/// HeroType; location is the row of the formation: 1 front, 2 middle, 3 back.
	/// </summary>
	public int type, location;
	public int health, attack;
	/// <summary>
	/// The class of the hero's action in a fight, and its layout ("key=value;...").
	/// </summary>
	public string action, layout;
	/// <summary>
	/// The effects the hero carries into a fight, as HeroDynamicData.effects.
	/// </summary>
	public List<Dictionary<string, object>> effects = new List<Dictionary<string, object>>();
}

public class HeroTpl : ScriptableObject
{
	public HeroTplItem[] tpls;
}
