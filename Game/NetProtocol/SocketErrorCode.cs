namespace NetProtocol
{
	/// <summary>
	/// The error code of a reply; 0 is success.
	/// </summary>
	public enum SocketErrorCode
	{
		SUCCESSFUL = 0,
	}
}
