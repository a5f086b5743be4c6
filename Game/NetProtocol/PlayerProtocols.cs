namespace NetProtocol
{
	/// <summary>
	/// Protocol codes of the player.
	/// </summary>
	public enum PlayerProtocols
	{
		REQ_GUIDE_ZONE_DATA = 13020,
	}
}
