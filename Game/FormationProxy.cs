using System.Collections.Generic;
using Basic.Managers;
using NetProtocol;
using PureMVC.Patterns;

/// <summary>
/// The formation being set: its type (FormationType), its teams numbered from 1 (one, or the
/// guild's), the enemy teams of a guild defence and the mercenaries for hire. A change of the team
/// is the notification UPDATE_FORMATION, its body true when the team has just become full.
/// </summary>
public class FormationProxy : Proxy
{
	public new const string NAME = "FormationProxy";
	public const string UPDATE_FORMATION = "UPDATE_FORMATION";

	/// <summary>
	/// The heroes of a row of the formation, or all of them.
	/// </summary>
	public enum FilterType
	{
		All,
		Front,
		Middle,
		Back,
	}

	public int type;
	public int maxTeamCount;
	public int currentTeamNum;
	public Dictionary<int, List<HeroData>> guildTeam = new Dictionary<int, List<HeroData>>();
	public List<EnemyTeam> enemy = new List<EnemyTeam>();
	public List<HeroData> mercenaries = new List<HeroData>();
	/// <summary>
	/// The hire list was asked for by the formation's mercenary tab, which shows it when it comes.
	/// </summary>
	public bool isClickBtnGuildMercenary;

	public FormationProxy() : base(NAME)
	{
	}

	public List<HeroData> team
	{
		get { return guildTeam[currentTeamNum]; }
	}

	public int teamPower
	{
		get
		{
			int power = 0;
			team.ForEach(hero => power += hero.power);
			return power;
		}
	}

	public GuildMercenaryData mercenaryInTeam
	{
		get { return team.Find(hero => hero is GuildMercenaryData) as GuildMercenaryData; }
	}

	public bool hasMercenaryInTeam
	{
		get { return mercenaryInTeam != null; }
	}

	/// <summary>
	/// Sets up a formation of the type: its saved team, or the teams and enemies the server gave,
	/// without the heroes the player does not own.
	/// </summary>
	public void Prepare(int type, FormationData data = null)
	{
		this.type = type;
		currentTeamNum = 1;
		enemy = new List<EnemyTeam>(data == null ? new EnemyTeam[0] : data.enemy);
		int[][] teams = data == null ? new[] { HeroManager.instance.GetTeamHeroIDs(type).ToArray() } : data.teams;
		maxTeamCount = teams.Length;
		guildTeam.Clear();
		for (int i = 0; i < teams.Length; i++)
		{
			guildTeam[i + 1] = new List<int>(teams[i]).ConvertAll<HeroData>(HeroManager.instance.GetHeroByPetid).FindAll(hero => hero != null);
		}
	}

	public List<HeroData> GetFilterHeroes(FilterType filter)
	{
		return GetFilterMercenaries(filter, HeroManager.instance.mercenaries);
	}

	public List<HeroData> AdjustMercenaries()
	{
		return mercenaries;
	}

	public List<HeroData> GetFilterMercenaries(FilterType filter, List<HeroData> heroes)
	{
		return heroes.FindAll(hero => filter == FilterType.All || (int)filter == hero.location);
	}

	/// <summary>
	/// Takes the hero out of the team, or puts it in while the team has room (and no other
	/// mercenary, for a mercenary).
	/// </summary>
	public void Select(HeroData hero)
	{
		bool isAdded = !team.Remove(hero) && team.Count < FormationPanel.TEAMER_MAX_COUNT && !(hero is GuildMercenaryData && hasMercenaryInTeam);
		if (isAdded)
		{
			team.Add(hero);
		}
		SendNotification(UPDATE_FORMATION, isAdded && team.Count == FormationPanel.TEAMER_MAX_COUNT);
	}

	public void ChangeTeam(int teamNum)
	{
		currentTeamNum = teamNum;
		SendNotification(UPDATE_FORMATION);
	}

	public void ResetTeam()
	{
		team.Clear();
		SendNotification(UPDATE_FORMATION);
	}

	public void Quit()
	{
		ModuleManager.instance.RemoveAdditionalModule(typeof(FormationModule));
	}

	/// <summary>
	/// Saves the teams, the player's own heroes of the team kept as its saved team. A fight's team
	/// goes to fight, and the formation closes once the fight starts; any other formation closes now.
	/// </summary>
	public void SaveAndQuit()
	{
		FormationData data = new FormationData { type = type, teams = new int[maxTeamCount][] };
		for (int i = 0; i < maxTeamCount; i++)
		{
			data.teams[i] = guildTeam[i + 1].ConvertAll(hero => hero.tplID).ToArray();
		}
		HeroManager.instance.teams[type] = team.FindAll(hero => !(hero is GuildMercenaryData)).ConvertAll(hero => hero.tplID);
		bool isFight = type == (int)FormationType.FT_FIGHTING_LEVEL || type == (int)FormationType.FT_EXPEDITION || type == (int)FormationType.FT_SHOP_TEAM;
		ProtocolManager.Send((int)(isFight ? PacketEnum.TYPE_FIGHT : PacketEnum.TYPE_SAVE_TEAM), data);
		if (!isFight)
		{
			Quit();
		}
	}
}
