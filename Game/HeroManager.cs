using System;
using System.Collections.Generic;
using Basic.Managers;
using Basic.Net.Protocol;
using NetProtocol;
using UnityEngine;

/// <summary>
/// The player's heroes (mercenaries), with each hero's server state (PT_Update_hero, all of them
/// in reply to PT_GetHero_info), and the hero table.
/// </summary>
public class HeroManager : IManager
{
	private static HeroManager _instance = new HeroManager();
	public static HeroManager instance
	{
		get { return _instance; }
	}

	public List<HeroData> _mercenaries = new List<HeroData>();
	public List<HeroData> mercenaries
	{
		get { return _mercenaries; }
	}
	/// <summary>
	/// Heroes the player does not have yet and has the soul stones to call.
	/// </summary>
	public List<HeroData> canCallHeroes = new List<HeroData>();
	/// <summary>
	/// The saved teams' hero ids by kind (TeamSaveType).
	/// </summary>
	public Dictionary<int, List<int>> teams = new Dictionary<int, List<int>>();
	/// <summary>
	/// The colours of the exp bar of a hero card: full (at the level cap) or not.
	/// </summary>
	public Color fullExpColor = new Color(1, 0.8f, 0, 1);
	public Color notFullExpColor = new Color(0, 1, 0, 1);
	private Dictionary<int, Update_heroDown> _heroInfos = new Dictionary<int, Update_heroDown>();
	private HeroTplItem[] _heroTpls;

	public void Init()
	{
		_heroTpls = Resourcer.Get<HeroTpl>("HeroTpl").tpls;
		ProtocolManager.AddListener<PtAction<Update_heroDown>>((int)PTID.PT_Update_hero, _OnUpdateHero);
		ProtocolManager.AddListener<PtAction<Update_heroDown[]>>((int)PTID.PT_GetHero_info, _OnHeroes);
	}

	public void Clear()
	{
		ProtocolManager.RemoveListener<PtAction<Update_heroDown>>((int)PTID.PT_Update_hero, _OnUpdateHero);
		ProtocolManager.RemoveListener<PtAction<Update_heroDown[]>>((int)PTID.PT_GetHero_info, _OnHeroes);
		_mercenaries.Clear();
		_heroInfos.Clear();
	}

	/// <summary>
	/// The total exp at the end of each hero level, from the level table.
	/// </summary>
	public List<int> experienceLevel
	{
		get { return new List<PlayerLevelUpTplItem>(TPLManager.instance.playerLevelUpTplItems).ConvertAll(it => it.hero_exp); }
	}

	private void _OnHeroes(int errCode, Update_heroDown[] down)
	{
		foreach (Update_heroDown hero in down)
		{
			_OnUpdateHero(errCode, hero);
		}
	}

	private void _OnUpdateHero(int errCode, Update_heroDown down)
	{
		if (errCode != (int)SocketErrorCode.SUCCESSFUL)
		{
			return;
		}
		_heroInfos[down.heroId] = down;
		HeroData hero = GetHeroByPetid(down.heroId);
		if (hero == null)
		{
			hero = new HeroData();
			_mercenaries.Add(hero);
		}
		UpdateData(down, hero);
	}

	/// <summary>
	/// Fills the hero (a new one when none is given) from its template and its server state.
	/// </summary>
	public HeroData UpdateData(Update_heroDown info, HeroData hero = null)
	{
		hero = hero ?? new HeroData();
		HeroTplItem tpl = Array.Find(_heroTpls, it => it.id == info.heroId);
		hero.tplID = info.heroId;
		hero.name = tpl.name;
		hero.icon = tpl.icon;
		hero.type = (HeroType)tpl.type;
		hero.location = tpl.location;
		hero.power = info.power;
		if (info.equips != null)
		{
			hero.equips = info.equips;
		}
		HeroDynamicData data = hero.dynamicData;
		data.tplID = info.heroId;
		data.level = info.level;
		data.star = info.star;
		data.grade = info.grade;
		data.gradeIndex = info.gradeIndex;
		data.exp = info.exp;
		data.health = tpl.health;
		data.attack = tpl.attack;
		data.action = tpl.action;
		data.layout = tpl.layout;
		data.effects = tpl.effects;
		return hero;
	}

	/// <summary>
	/// The player's hero of the template, or the template's hero when the player has none.
	/// </summary>
	public HeroData GetAllHeroByPetid(int petId)
	{
		return GetHeroByPetid(petId) ?? UpdateData(new Update_heroDown { heroId = petId });
	}

	/// <summary>
	/// The colour of a grade's frame ("bg_hNN"): grades and frame colours are numbered alike.
	/// </summary>
	public int GetHeroGradeColor(int grade)
	{
		return grade;
	}

	public HeroData GetHeroByPetid(int petId)
	{
		return _mercenaries.Find(hero => hero.tplID == petId);
	}

	public EquipData GetEquipData(int heroId, int pos)
	{
		return GetHeroByPetid(heroId).equips[pos];
	}

	public Update_heroDown GetHeroInfo(int heroId)
	{
		Update_heroDown info;
		return _heroInfos.TryGetValue(heroId, out info) ? info : null;
	}

	/// <summary>
	/// Whether the hero screens have something to do: a hero can be called.
	/// </summary>
	public bool CanOperate()
	{
		return canCallHeroes.Count > 0;
	}

	public List<int> GetTeamHeroIDs(int type)
	{
		List<int> ids;
		return teams.TryGetValue(type, out ids) ? ids : new List<int>();
	}

	public EquipTplItem GetEquipTpl(int goodsId)
	{
		return System.Array.Find(TPLManager.instance.equipTplItems, item => item.id == goodsId);
	}
}
