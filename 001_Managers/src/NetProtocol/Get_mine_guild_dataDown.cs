namespace NetProtocol
{
	/// <summary>
	/// Reply 30001: the player's guild (id 0 when none) and the players asking to join it.
	/// </summary>
	public class Get_mine_guild_dataDown
	{
		public long guildId;
		public int appliersNum;
	}
}
