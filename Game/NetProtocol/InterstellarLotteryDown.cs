namespace NetProtocol
{
	/// <summary>
	/// The interstellar lottery's data.
	/// </summary>
	public class InterstellarLotteryDown
	{
	}
}
