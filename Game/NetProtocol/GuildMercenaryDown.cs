namespace NetProtocol
{
	/// <summary>
	/// A hero that a guild member dispatched for hire: its owner, the cost of hiring it, the hero.
	/// </summary>
	public class GuildMercenaryDown
	{
		public string playerName;
		public int exployCost;
		public Update_heroDown heroInfo;
	}
}
