using UnityEngine;

//玩家等级表, 第N行是N级
[System.Serializable]
public class PlayerLevelUpTplItem
{
	public int hero_max_lv;
	/// <summary>
	/// The total exp a hero has at the end of level N.
	/// </summary>
	public int hero_exp;
}

public class PlayerLevelUpTpl : ScriptableObject
{
	public PlayerLevelUpTplItem[] tpls;
}
