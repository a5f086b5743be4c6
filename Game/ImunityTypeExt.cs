/// <summary>
/// Extended immunities, kept as int codes in ImunityArmor.extImunity.
/// </summary>
public enum ImunityTypeExt
{
	MoveInfluence = 1
}
