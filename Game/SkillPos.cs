/// <summary>
/// Slot of an action; a Super action pauses the others while it plays.
/// </summary>
public enum SkillPos
{
	Normal,
	Super
}
