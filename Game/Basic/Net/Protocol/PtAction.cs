namespace Basic.Net.Protocol
{
	/// <summary>
	/// A listener of one protocol code: the error code (0 on success) and the message decoded to T.
	/// </summary>
	public delegate void PtAction<T>(int errCode, T data);
}
