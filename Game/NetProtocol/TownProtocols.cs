namespace NetProtocol
{
	/// <summary>
	/// Protocol codes of the town.
	/// </summary>
	public enum TownProtocols
	{
		GET_ACTIVITY_BOOT_LIST_UP = 17001,
	}
}
