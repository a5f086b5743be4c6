/*
 * Activity definitions kept in a Unity asset: each activity holds start and end times as int
 * arrays and a list of reward tiers, and each tier pairs a progress value with goods.
 */
using UnityEngine;

[System.Serializable]
public class Activity
{
	public int activityId;			// 活动id
	public string activityName;            // 活动名称
    public byte ifShowTips; //是否显示图标的tips
	public int[] startTime;		// 活动开始时间
	public int[] endTime;		// 活动结束时间
	public byte rewardsType;		// 活动类型
	public NewActivityRewardSpec[] rewards;		// 活动列表
    public string activityDesc;    //活动说明
    public string conditionDesc;       //条件描述
    public string progressDesc;    //进度描述
    public string rewardsDesc;     //奖励描述
}

[System.Serializable]
public class NewActivityRewardSpec
{
	public int progress;
	public GoodsSpec[] items;
}

public class ActivityTpl : ScriptableObject
{
	public Activity[] tpls;
}
