namespace NetProtocol
{
	/// <summary>
	/// Request 21002: the rewards of finished tasks.
	/// </summary>
	public class Get_task_awardUp
	{
		public int[] ids;
	}
}
