namespace NetProtocol
{
	/// <summary>
	/// Kinds of the game's HTTP calls.
	/// </summary>
	public enum HttpComType
	{
		HTTPSYSTEM = 1,
	}
}
