using System.Collections.Generic;

/// <summary>
/// A hero of the player (or a hired mercenary): its template's name, icon, type and row (1 front,
/// 2 middle, 3 back), its power, values and equipment slots.
/// </summary>
public class HeroData
{
	public int tplID;
	public string name;
	public string icon;
	public HeroType type;
	public int location;
	public int power;
	public HeroDynamicData dynamicData = new HeroDynamicData();
	public EquipData[] equips = new EquipData[0];

	/// <summary>
	/// The total exp at the end of each level: entry i ends level i + 1.
	/// </summary>
	public List<int> experienceLevel
	{
		get { return HeroManager.instance.experienceLevel; }
	}

	/// <summary>
	/// The exp gained within the current level.
	/// </summary>
	public int experienceForShow
	{
		get { return dynamicData.exp - (dynamicData.level > 1 ? experienceLevel[dynamicData.level - 2] : 0); }
	}

	/// <summary>
	/// How much of the current level is done, 0 to 1.
	/// </summary>
	public float lvupProgress
	{
		get
		{
			int start = dynamicData.exp - experienceForShow;
			return experienceForShow / (float)(experienceLevel[dynamicData.level - 1] - start);
		}
	}
}
