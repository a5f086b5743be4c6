namespace NetProtocol
{
	/// <summary>
	/// A hero's state.
	/// </summary>
	public class Update_heroDown
	{
		public int heroId;
		public int level;
		public int star;
		public int grade;
		public int exp;
	}
}
