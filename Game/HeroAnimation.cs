/// <summary>
/// Animations of a hero; layouts give them as ints.
/// </summary>
public enum HeroAnimation
{
	attack,
	idle,
	hitted,
	die
}
