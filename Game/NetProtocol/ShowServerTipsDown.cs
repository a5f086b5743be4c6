namespace NetProtocol
{
	/// <summary>
	/// Push 66002: a tip from the server.
	/// </summary>
	public class ShowServerTipsDown
	{
		public string tips;
	}
}
