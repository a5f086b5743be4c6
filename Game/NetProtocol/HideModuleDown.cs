namespace NetProtocol
{
	/// <summary>
	/// Push 10005: one flag per module that can be hidden.
	/// </summary>
	public class HideModuleDown
	{
		public byte[] updateModuleArray;
	}
}
