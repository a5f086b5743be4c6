namespace NetProtocol
{
	/// <summary>
	/// Reply 30030: the state of the guild fight (GuildManager.GuildFightType) and the seconds until the fight starts or this state ends.
	/// </summary>
	public class Guild_fight_infoDown
	{
		public byte type;
		public int fightStartTime, endTime;
	}
}
