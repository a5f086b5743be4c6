using UnityEngine;

//商店老板对话表
[System.Serializable]
public class ShopBossSpeakTplItem
{
}

public class ShopBossSpeakTpl : ScriptableObject
{
	public ShopBossSpeakTplItem[] tpls;
}
