namespace NetProtocol
{
	/// <summary>
	/// Protocol codes of the formation, the fight and the guild's mercenaries.
	/// </summary>
	public enum PacketEnum
	{
		TYPE_REFRSH_EXPLOIT_HIRE_LIST = 32001,
		TYPE_GET_ALL_MERCENARIES = 32002,
		TYPE_GET_MERCENARY_DETAIL = 32003,
		/// <summary>
		/// Pushed: a formation to set, such as the guild's defence against an expedition.
		/// </summary>
		TYPE_FORMATION = 32004,
		TYPE_SAVE_TEAM = 32005,
		/// <summary>
		/// The team goes to fight; the reply is the fight (DotaData).
		/// </summary>
		TYPE_FIGHT = 32006,
	}
}
