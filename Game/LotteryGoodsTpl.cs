/*
 * A ScriptableObject table asset whose tpls array holds the lottery goods rows.
 */
using UnityEngine;

//抽奖表
[System.Serializable]
public class LotteryGoodsTplItem
{
}

public class LotteryGoodsTpl : ScriptableObject
{
	public LotteryGoodsTplItem[] tpls;
}
