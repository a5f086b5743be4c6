namespace NetProtocol
{
	/// <summary>
	/// Reply 17001: one activity of the activity list, and whether a reward of it can be claimed.
	/// </summary>
	public class Get_activity_boot_listDown
	{
		public int id;
		public bool canClaim;
	}
}
