namespace NetProtocol
{
	/// <summary>
	/// Push 13019: text fields of the player that changed.
	/// </summary>
	public class UpdatePlayerDate_S
	{
		public SingleDate_S[] singleDate;
	}
}
