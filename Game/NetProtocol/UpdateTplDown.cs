namespace NetProtocol
{
	/// <summary>
	/// Reply 16000: the server's version of one config table.
	/// </summary>
	public class UpdateTplDown
	{
		public string tplName;
		public string tplVersion;
	}
}
