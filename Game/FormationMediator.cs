using System;
using System.Collections.Generic;
using Basic.Managers;
using Basic.Net.Protocol;
using NetProtocol;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// Shows the formation while FormationModule runs: redraws it on UPDATE_FORMATION, shows the hire
/// list when it comes and, when the fight's reply comes, closes it and starts the fight.
/// </summary>
public class FormationMediator : Mediator
{
	public new const string NAME = "FormationMediator";

	private FormationPanel _panel;

	public FormationMediator() : base(NAME) { }

	private FormationProxy _proxy
	{
		get { return Facade.RetrieveProxy(FormationProxy.NAME) as FormationProxy; }
	}

	public override void OnRegister()
	{
		ProtocolManager.AddListener<PtAction<GuildMercenaryDown[]>>((int)PacketEnum.TYPE_REFRSH_EXPLOIT_HIRE_LIST, _OnHireList);
		ProtocolManager.AddListener<PtAction<DotaData>>((int)PacketEnum.TYPE_FIGHT, _OnFight);
		_panel = Pool.GetUI<FormationPanel>(ResConfig.GUI_FORMATION_PANEL);
	}

	public override void OnRemove()
	{
		ProtocolManager.RemoveListener<PtAction<GuildMercenaryDown[]>>((int)PacketEnum.TYPE_REFRSH_EXPLOIT_HIRE_LIST, _OnHireList);
		ProtocolManager.RemoveListener<PtAction<DotaData>>((int)PacketEnum.TYPE_FIGHT, _OnFight);
		Pool.Recycle(_panel.gameObject);
	}

	public override IList<string> ListNotificationInterests()
	{
		return new[] { FormationProxy.UPDATE_FORMATION };
	}

	public override void HandleNotification(INotification notification)
	{
		if (_panel.isMercenaryPhalanx)
		{
			_panel.UpdateMercenaries();
		}
		else
		{
			_panel.UpdateContent();
		}
		if (true.Equals(notification.Body))
		{
			_panel.TeamFull();
		}
	}

	private void _OnHireList(int errCode, GuildMercenaryDown[] down)
	{
		if (errCode == (int)SocketErrorCode.SUCCESSFUL)
		{
			// The mercenary in the team stays the same object while the reply names its owner and hero.
			GuildMercenaryData picked = _proxy.mercenaryInTeam;
			_proxy.mercenaries = new List<HeroData>(Array.ConvertAll<GuildMercenaryDown, HeroData>(down, it => picked != null && picked.mercenaryData.playerName == it.playerName && picked.mercenaryData.heroInfo.heroId == it.heroInfo.heroId ? picked : new GuildMercenaryData(it)));
			if (_proxy.isClickBtnGuildMercenary)
			{
				_proxy.isClickBtnGuildMercenary = false;
				_panel.UpdateMercenaries();
			}
		}
	}

	/// <summary>
	/// The fight of the team against the opponents the server gave: their portraits show while it
	/// runs, and at its end the rewards screen takes their place.
	/// </summary>
	private void _OnFight(int errCode, DotaData data)
	{
		if (errCode != (int)SocketErrorCode.SUCCESSFUL)
		{
			return;
		}
		List<HeroData> team = new List<HeroData>(_proxy.team);
		_proxy.Quit();
		MatchManager.instance.StartMatch(team.ConvertAll(hero => hero.dynamicData), data.opp);
		DotaProxy dota = Facade.RetrieveProxy(DotaProxy.NAME) as DotaProxy;
		dota.data = data;
		Phalanx enemies = Pool.GetUI<Phalanx>(ResConfig.DOTA_UI);
		enemies.Reset(1, data.opp.Count, data.opp.Count);
		for (int i = 0; i < data.opp.Count; i++)
		{
			Pool.GetComponent<HeroPhoto>(enemies.items[i]).UpdateContent(data.opp[i]);
		}
		dota.onCurrentOrderOver += () =>
		{
			Pool.Recycle(enemies.gameObject);
			Pool.GetUI<CopyDotaReward>(ResConfig.GUI_COPY_REWARD).UpdateContent(team, data.exp);
		};
	}
}
