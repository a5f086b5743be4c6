namespace NetProtocol
{
	/// <summary>
	/// Push 13018: number fields of the player that changed.
	/// </summary>
	public class UpdatePlayerDate_L
	{
		public SingleDate_L[] singleDate;
	}
}
