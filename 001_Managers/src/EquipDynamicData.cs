/// <summary>
/// An equipment slot's changing values.
/// </summary>
public class EquipDynamicData
{
	public int grade;
	public bool isEnabled;
}
