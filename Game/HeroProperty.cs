/// <summary>
/// The hero properties that a HeroPropertyEffect raises by its value while it lasts.
/// </summary>
public enum HeroProperty
{
	AttackSpeed,
	EnergyCruiseGain
}
