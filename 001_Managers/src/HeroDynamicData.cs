/// <summary>
/// A hero's changing values: template, level, stars, grade and experience.
/// </summary>
public class HeroDynamicData
{
	public int tplID;
	public int level;
	public int star;
	public int grade;
	public int gradeIndex;
	public int exp;
}
