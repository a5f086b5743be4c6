/// <summary>
/// An equipment slot's changing values: its grade, whether it is worn and its enchanting exp.
/// </summary>
public class EquipDynamicData
{
	public int grade;
	public bool isEnabled;
	public int enchantExp;
}
