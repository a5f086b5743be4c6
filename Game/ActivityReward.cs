/*
 * Reward rows, each an id, name and reward string, in a Unity asset.
 */
using UnityEngine;

[System.Serializable]
public class ActivityRewardItem
{
	public int id;
	public string name;
	public string reward;
}

public class ActivityReward : ScriptableObject 
{
	public ActivityRewardItem[] tpls;	
}
