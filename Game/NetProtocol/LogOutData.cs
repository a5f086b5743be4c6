namespace NetProtocol
{
	/// <summary>
	/// Push 10007: the server ends the session for this reason.
	/// </summary>
	public class LogOutData
	{
		public int reason;
	}
}
