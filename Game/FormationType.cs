/// <summary>
/// What a formation is for: a fight of the book, an expedition or a shop team (these fight), the
/// PVP defence team (confirmed, saved as TeamSaveType.PVP), the guild's teams, or the guild's
/// defence against an expedition.
/// </summary>
public enum FormationType
{
	FT_FIGHTING_LEVEL,
	FT_EXPEDITION,
	FT_DOTA = TeamSaveType.PVP,
	FT_SHOP_TEAM,
	FT_GUILD_TEAM,
	FT_GUILD_EXPEDITION_DEFEND,
}
