/// <summary>
/// What the server gave for the battle.
/// </summary>
public class DotaData
{
	public DotaReward[] rewards = new DotaReward[0];
}
