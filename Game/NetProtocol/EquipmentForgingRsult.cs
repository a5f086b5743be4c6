namespace NetProtocol
{
	/// <summary>
	/// Reply to forging: 0 is success.
	/// </summary>
	public class EquipmentForgingRsult
	{
		public int result;
	}
}
