/*
 * Asset listing the arena reward rows, under rewardItemList, not tpls.
 */
using UnityEngine;

//竞技场奖励表
[System.Serializable]
public class RewardItem
{
}

public class PvPRewardTpl : ScriptableObject
{
	public RewardItem[] rewardItemList;
}
