namespace NetProtocol
{
	/// <summary>
	/// A chat message (23001) of a channel (Enum_ChatType).
	/// </summary>
	public class Get_msgDown
	{
		public string name, content;
		public int type;
	}
}
