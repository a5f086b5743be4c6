/*
 * Asset holding the rows of the diamond-for-stamina exchange table.
 */
using UnityEngine;

//钻石兑换体力表
[System.Serializable]
public class PhyStrengthExchangeItem
{
}

public class PhyStrengthExchange : ScriptableObject
{
	public PhyStrengthExchangeItem[] tpls;
}
