namespace NetProtocol
{
	/// <summary>
	/// Protocol codes named by the managers (the server's numbers).
	/// </summary>
	public enum PTID
	{
		PT_BROADCAST_NOTICE = 10008,
		PT_GETANOUNCEMENTCTN = 10009,
		PT_GetItem_info = 14001,
		PT_BackPackChange = 14002,
		PT_Forging = 14003,
		PT_GetHero_info = 15000,
		PT_Update_hero = 15001,
	}
}
