/// <summary>
/// What the match needs of a hero: its template, stats, and its action with the action's layout
/// ("key=value;...", ints in hundredths).
/// </summary>
public class HeroDynamicData
{
	public int tplID;
	public int health = 100;
	public int attack = 10;
	/// <summary>
	/// Chance out of 10000 to dodge a hit.
	/// </summary>
	public int dodge;
	public float animationLength = 1;
	public string action;
	public string layout;
}
