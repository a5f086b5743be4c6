using UnityEngine;

//商店老板对话表
[System.Serializable]
public class ShopBossSpeakTplItem
{
	/// <summary>
	/// The line is the text client_cfg_shop_hint_(id)_speak; vip 1 is said to a player whose timed
	/// shops stay open.
	/// </summary>
	public int id;
	public byte shoptype, speaktype, vip;
}

public class ShopBossSpeakTpl : ScriptableObject
{
	public ShopBossSpeakTplItem[] tpls;
}
