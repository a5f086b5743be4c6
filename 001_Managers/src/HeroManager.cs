using System.Collections.Generic;
using Basic.Managers;
using Basic.Net.Protocol;
using NetProtocol;

/// <summary>
/// The player's heroes (mercenaries), with each hero's server state (PT_Update_hero).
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
	private Dictionary<int, Update_heroDown> _heroInfos = new Dictionary<int, Update_heroDown>();

	public void Init()
	{
		ProtocolManager.AddListener<PtAction<Update_heroDown>>((int)PTID.PT_Update_hero, _OnUpdateHero);
	}

	public void Clear()
	{
		ProtocolManager.RemoveListener<PtAction<Update_heroDown>>((int)PTID.PT_Update_hero, _OnUpdateHero);
		_mercenaries.Clear();
		_heroInfos.Clear();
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
			hero = new HeroData { tplID = down.heroId };
			_mercenaries.Add(hero);
		}
		hero.dynamicData.tplID = down.heroId;
		hero.dynamicData.level = down.level;
		hero.dynamicData.star = down.star;
		hero.dynamicData.grade = down.grade;
		hero.dynamicData.exp = down.exp;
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
