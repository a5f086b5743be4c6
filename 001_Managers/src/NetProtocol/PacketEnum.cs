namespace NetProtocol
{
	/// <summary>
	/// Protocol codes of the formation, the fight and the guild's mercenaries.
	/// </summary>
	public enum PacketEnum
	{
		TYPE_REFRSH_EXPLOIT_HIRE_LIST = 31001,
		TYPE_GET_ALL_MERCENARIES = 31002,
		TYPE_GET_MERCENARY_DETAIL = 31003,
		/// <summary>
		/// Pushed: a formation to set, such as the guild's defence against an expedition.
		/// </summary>
		TYPE_FORMATION = 31004,
		TYPE_SAVE_TEAM = 31005,
		/// <summary>
		/// The team goes to fight; the reply is the fight (DotaData).
		/// </summary>
		TYPE_FIGHT = 31006,
	}
}
