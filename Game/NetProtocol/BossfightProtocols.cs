namespace NetProtocol
{
	/// <summary>
	/// Protocol codes of the boss fight.
	/// </summary>
	public enum BossfightProtocols
	{
		GET_GATHER_INFO_UP = 31001,
	}
}
