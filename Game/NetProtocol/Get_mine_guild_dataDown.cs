namespace NetProtocol
{
	/// <summary>
	/// Reply 30001: the player's guild (id 0 when none), the players asking to join it and how many
	/// mercenaries a member may dispatch.
	/// </summary>
	public class Get_mine_guild_dataDown
	{
		public long guildId;
		public int appliersNum;
		public int mercenaryMaxAmount;
	}
}
