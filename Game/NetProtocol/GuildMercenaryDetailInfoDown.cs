namespace NetProtocol
{
	/// <summary>
	/// Reply 32003: a mercenary with its owner's name, icon, level and frame (goods id).
	/// </summary>
	public class GuildMercenaryDetailInfoDown
	{
		public string playerName;
		public int playerIcon;
		public int playerLevel;
		public int playerFrame;
		public Update_heroDown heroInfo;
	}
}
