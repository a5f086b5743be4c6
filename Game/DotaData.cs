using System.Collections.Generic;

/// <summary>
/// What the server gave for the battle: the opponents, the rewards they drop and the exp each hero
/// of the team gains.
/// </summary>
public class DotaData
{
	public List<HeroDynamicData> opp = new List<HeroDynamicData>();
	public DotaReward[] rewards = new DotaReward[0];
	public int exp;
}
