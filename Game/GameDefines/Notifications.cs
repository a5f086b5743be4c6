/// <summary>
/// Names of the guild's notifications; each value is its name.
/// </summary>
public static class Notifications
{
	public const string HIDE_MERCENARY_PANEL = "HIDE_MERCENARY_PANEL";
	public const string GET_ALL_MERCENARIES = "GET_ALL_MERCENARIES";
	public const string SHOW_SELECT_MERCENARY_PANEL = "SHOW_SELECT_MERCENARY_PANEL";
	public const string HIDE_MERCENARY_DETAIL_PANEL = "HIDE_MERCENARY_DETAIL_PANEL";
	public const string HIDE_ONE_MERCENARY_DETAIL_PANEL = "HIDE_ONE_MERCENARY_DETAIL_PANEL";
	public const string SHOW_MERCENARY_SKILL_PANEL = "SHOW_MERCENARY_SKILL_PANEL";
	public const string HIDE_MERCENARY_SKILL_PANEL = "HIDE_MERCENARY_SKILL_PANEL";
	public const string SHOW_MERCENARY_ALTAS_PANEL = "SHOW_MERCENARY_ALTAS_PANEL";
	public const string HIDE_MERCENARY_ALTAS_PANEL = "HIDE_MERCENARY_ALTAS_PANEL";
}

// The game's definitions: GuildMercenaryPanel uses the namespace.
namespace GameDefines
{
}
