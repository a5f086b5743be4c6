/*
 * The player's profile from reply 13001: name, level, currencies, stamina, VIP state and icon.
 */
namespace NetProtocol
{
	/// <summary>
	/// Reply 13001: the player.
	/// </summary>
	public class PlayerData
	{
		public string clientIp, playerName;
		public int playerLevel, playerExp, playerCoin, playerDiamond, playerPhysicalStrength, playerMaxPhysicalStrength, playerVIPExp,
			playerPVPPoints, playerExpeditionPoints, playerContribute, vipTime, playerIconFrame;
		/// <summary>
		/// These short fields cannot go above 32767, unlike the int fields.
		/// </summary>
		public short status, playerexchangePs, playerexchangeCoin, playerIcon;
		public byte playerVipLevel, hadMotifyName, jpushFlag;
	}
}
