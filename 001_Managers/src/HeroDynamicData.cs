/// <summary>
/// A hero's changing values: template, level, stars, grade and experience, and what the match
/// needs of it: its stats, and its action with the action's layout ("key=value;...", ints in
/// hundredths).
/// </summary>
public class HeroDynamicData
{
	public int tplID;
	public int level;
	public int star;
	public int grade;
	public int gradeIndex;
	public int exp;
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
