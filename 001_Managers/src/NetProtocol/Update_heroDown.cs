namespace NetProtocol
{
	/// <summary>
	/// A hero's state.
	/// </summary>
	public class Update_heroDown
	{
		public int level;
	}
}
