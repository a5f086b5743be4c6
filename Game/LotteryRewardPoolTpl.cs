/*
 * A ScriptableObject table asset whose tpls array holds the lottery reward pool rows.
 */
using UnityEngine;

//奖池表
[System.Serializable]
public class LotteryRewardPoolTplItem
{
}

public class LotteryRewardPoolTpl : ScriptableObject
{
	public LotteryRewardPoolTplItem[] tpls;
}
