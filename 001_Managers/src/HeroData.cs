/// <summary>
/// A hero of the player (or a hired mercenary): its template id, values and equipment slots.
/// </summary>
public class HeroData
{
	public int tplID;
	public HeroDynamicData dynamicData = new HeroDynamicData();
	public EquipData[] equips = new EquipData[0];
}
