namespace Global
{
	/// <summary>
	/// The player's account: online once the game is connected to its server.
	/// </summary>
	public class AccountManager
	{
		private static AccountManager _instance = new AccountManager();
		public static AccountManager instance
		{
			get { return _instance; }
		}

		public bool isOnline;
	}
}
