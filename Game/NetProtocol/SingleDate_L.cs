namespace NetProtocol
{
	/// <summary>
	/// One changed number field of the player, by its key byte.
	/// </summary>
	public class SingleDate_L
	{
		public byte key;
		public long value;
	}
}
