namespace NetProtocol
{
	/// <summary>
	/// Protocol codes of the guild.
	/// </summary>
	public enum GuildProtocols
	{
		GET_MINE_GUILD_DATA_UP = 30001,
	}
}
