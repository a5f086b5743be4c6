namespace NetProtocol
{
	/// <summary>
	/// A broadcast notice: the row of the notice table.
	/// </summary>
	public class System_noticeDown
	{
		public int notice_id;
	}
}
