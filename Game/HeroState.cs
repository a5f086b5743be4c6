/// <summary>
/// State of a hero in the match; Alive, Regen and Motion may start an action.
/// </summary>
public enum HeroState
{
	Alive,
	Idle,
	Cast,
	Regen,
	Motion,
	Die
}
