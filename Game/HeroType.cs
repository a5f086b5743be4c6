/// <summary>
/// A hero's main attribute.
/// </summary>
public enum HeroType
{
	STRENGTH,
	AGILITY,
	INTELLIGENCE,
}
