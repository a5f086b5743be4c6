using UnityEngine;

//至尊商店入口表
[System.Serializable]
public class SuperShopTplItem
{
	public int shopType;
	public string icon;
	/// <summary>
	/// The entry's text, from the language table.
	/// </summary>
	public string info;
}

public class SuperShopTpl : ScriptableObject
{
	public SuperShopTplItem[] tpls;
}
