namespace NetProtocol
{
	/// <summary>
	/// Request 22002: the data of one activity chapter.
	/// </summary>
	public class Get_copy_active_dataUp
	{
		public byte type_id;
	}
}
