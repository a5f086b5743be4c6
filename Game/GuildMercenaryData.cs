using NetProtocol;

/// <summary>
/// A hero hired from a guild member, with its owner and cost.
/// </summary>
public class GuildMercenaryData : HeroData
{
	public GuildMercenaryDown mercenaryData;

	public GuildMercenaryData(GuildMercenaryDown down)
	{
		mercenaryData = down;
		HeroManager.instance.UpdateData(down.heroInfo, this);
	}
}
