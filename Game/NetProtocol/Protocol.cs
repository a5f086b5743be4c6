namespace NetProtocol
{
	/// <summary>
	/// Protocol codes of the activity chapters.
	/// </summary>
	public static class Protocol
	{
		public const int GET_ACTIVITY_DATA_UP = 22001;
		public const int GET_COPY_ACTIVE_DATA_UP = 22002;
	}
}
