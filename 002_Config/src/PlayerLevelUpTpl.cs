using UnityEngine;

//玩家等级表, 第N行是N级
[System.Serializable]
public class PlayerLevelUpTplItem
{
	public int hero_max_lv;
}

public class PlayerLevelUpTpl : ScriptableObject
{
	public PlayerLevelUpTplItem[] tpls;
}
