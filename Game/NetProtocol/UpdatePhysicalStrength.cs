namespace NetProtocol
{
	/// <summary>
	/// Pushes 64016/64017: the stamina and the server time it was set.
	/// </summary>
	public class UpdatePhysicalStrength
	{
		public int physicalStrength;
		public int lastUpdateTime;
	}
}
