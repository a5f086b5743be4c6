/// <summary>
/// A hero's equipment slot: the equipment goods of each grade, and the slot's current grade.
/// </summary>
public class EquipData
{
	public int[] baseEquipID = new int[0];
	public EquipDynamicData dynamicData = new EquipDynamicData();

	/// <summary>
	/// The equipment table row of the next grade, or null at the last grade.
	/// </summary>
	public EquipTplItem nextTpl
	{
		get
		{
			int next = dynamicData.grade + 1;
			return next < baseEquipID.Length ? HeroManager.instance.GetEquipTpl(baseEquipID[next]) : null;
		}
	}
}
