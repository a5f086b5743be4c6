using Basic.Managers;
using Basic.Net.Protocol;
using NetProtocol;

/// <summary>
/// The player's guild, from the guild data reply; a change of its appliers is the event
/// "GUILD_APPLIER_NUM_UPDATED", the loss of the guild GUILD_BE_REMOVED. A formation the server
/// pushes (a guild defence) opens at once.
/// </summary>
public class GuildManager : IManager
{
    public const string GUILD_BE_REMOVED = "GUILD_BE_REMOVED";

    /// <summary>
    /// States of the guild fight: not started, no opponent, an opponent, over, guild made today.
    /// </summary>
    public enum GuildFightType
    {
        GUILD_FIGHT_TYPE_NOT_STARTED,
        GUILD_FIGHT_TYPE_NO_OPP,
        GUILD_TYPE_HAVE_OPP,
        GUILD_TYPE_END,
        GUILD_TYPE_TODAY_CREATE,
    }

    private static GuildManager _instance = new GuildManager();
    public static GuildManager instance
    {
        get { return _instance; }
    }

    public bool isHaveGuild;
    public int appliersNum;
    public int mercenaryMaxAmount;

    public void Init()
    {
        ProtocolManager.AddListener<PtAction<Get_mine_guild_dataDown>>((int)GuildProtocols.GET_MINE_GUILD_DATA_UP, _OnGuildData);
        ProtocolManager.AddListener<PtAction<FormationData>>((int)PacketEnum.TYPE_FORMATION, _OnFormation);
    }

    public void Clear()
    {
        ProtocolManager.RemoveListener<PtAction<Get_mine_guild_dataDown>>((int)GuildProtocols.GET_MINE_GUILD_DATA_UP, _OnGuildData);
        ProtocolManager.RemoveListener<PtAction<FormationData>>((int)PacketEnum.TYPE_FORMATION, _OnFormation);
    }

    /// <summary>
    /// An enemy team may be fought while one of its heroes lives.
    /// </summary>
    public bool IsTeamAvailable(EnemyTeam team)
    {
        return System.Array.Exists(team.heros, hero => hero.hp > 0);
    }

    private void _OnGuildData(int errCode, Get_mine_guild_dataDown down)
    {
        if (errCode == (int)SocketErrorCode.SUCCESSFUL)
        {
            bool removed = isHaveGuild && down.guildId == 0;
            isHaveGuild = down.guildId != 0;
            appliersNum = down.appliersNum;
            mercenaryMaxAmount = down.mercenaryMaxAmount;
            EventManager.Dispatch(this, "GUILD_APPLIER_NUM_UPDATED");
            if (removed)
            {
                EventManager.Dispatch(this, GUILD_BE_REMOVED);
            }
        }
    }

    private void _OnFormation(int errCode, FormationData down)
    {
        if (errCode == (int)SocketErrorCode.SUCCESSFUL)
        {
            FormationModule.EnterIn(down.type, down);
        }
    }
}
