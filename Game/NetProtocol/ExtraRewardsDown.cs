namespace NetProtocol
{
	/// <summary>
	/// An extra reward of a shop row.
	/// </summary>
	public class ExtraRewardsDown
	{
		public int index, rewardsNum;
	}
}
