namespace NetProtocol
{
	/// <summary>
	/// A hero held before a lottery draw.
	/// </summary>
	public class lotteryHero
	{
		public int heroId;
	}
}
