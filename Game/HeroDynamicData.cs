using System.Collections.Generic;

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
	/// <summary>
	/// The effects it carries into a match: each the effect's class ("type") and values of its
	/// public fields by name; a field of a component type names an action class.
	/// </summary>
	public List<Dictionary<string, object>> effects = new List<Dictionary<string, object>>();
}
