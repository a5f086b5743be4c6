namespace NetProtocol
{
	/// <summary>
	/// Reply 10006: the server's unix time.
	/// </summary>
	public class PingResult
	{
		public int unixtime;
	}
}
