namespace NetProtocol
{
	/// <summary>
	/// One changed text field of the player, by its key byte.
	/// </summary>
	public class SingleDate_S
	{
		public byte key;
		public string value;
	}
}
