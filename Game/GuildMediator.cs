/*
 * Registering hooks the mercenary-list and detail replies and then requests the list, so the first
 * reply cannot arrive before a listener exists. A successful list reply is stored in GuildProxy,
 * and the pooled list panel is created or refreshed. A successful detail reply fills a pooled info
 * panel, which is created on demand. Both panels are held in fields and reused until they are
 * recycled. Removal unhooks the listeners before recycling the panels, so a late reply cannot
 * reach recycled views.
 */
using System.Collections.Generic;
using Basic.Managers;
using Basic.Net.Protocol;
using NetProtocol;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// Shows the guild's mercenaries while GuildModule runs: asks for them at once and on
/// GET_ALL_MERCENARIES, shows them and a mercenary's details as they come. HIDE_MERCENARY_PANEL
/// closes the guild, HIDE_MERCENARY_DETAIL_PANEL the details.
/// </summary>
public class GuildMediator : Mediator
{
	public new const string NAME = "GuildMediator";

	/// <summary>
	/// Both views are null until their first successful reply, and are then reused. _infoPanel goes
	/// back to null when the details are hidden.
	/// </summary>
	private GuildMercenaryPanel _panel;
	private GuildMercenaryInfoPanel _infoPanel;

	public GuildMediator() : base(NAME) { }

	public override void OnRegister()
	{
		ProtocolManager.AddListener<PtAction<GuildMercenaryDown[]>>((int)PacketEnum.TYPE_GET_ALL_MERCENARIES, _OnMercenaries);
		ProtocolManager.AddListener<PtAction<GuildMercenaryDetailInfoDown>>((int)PacketEnum.TYPE_GET_MERCENARY_DETAIL, _OnDetail);
		ProtocolManager.Send((int)PacketEnum.TYPE_GET_ALL_MERCENARIES);
	}

	public override void OnRemove()
	{
		ProtocolManager.RemoveListener<PtAction<GuildMercenaryDown[]>>((int)PacketEnum.TYPE_GET_ALL_MERCENARIES, _OnMercenaries);
		ProtocolManager.RemoveListener<PtAction<GuildMercenaryDetailInfoDown>>((int)PacketEnum.TYPE_GET_MERCENARY_DETAIL, _OnDetail);
		_HideDetail();
		if (_panel != null)
		{
			Pool.Recycle(_panel.gameObject);
		}
	}

	public override IList<string> ListNotificationInterests()
	{
		return new[] { Notifications.GET_ALL_MERCENARIES, Notifications.HIDE_MERCENARY_PANEL, Notifications.HIDE_MERCENARY_DETAIL_PANEL };
	}

	public override void HandleNotification(INotification notification)
	{
		switch (notification.Name)
		{
			case Notifications.GET_ALL_MERCENARIES:
				ProtocolManager.Send((int)PacketEnum.TYPE_GET_ALL_MERCENARIES);
				break;
			case Notifications.HIDE_MERCENARY_PANEL:
				// GuildModule's _Dispose removes this mediator, and PureMVC then calls OnRemove,
				// which recycles both panels.
				ModuleManager.instance.RemoveAdditionalModule(typeof(GuildModule));
				break;
			case Notifications.HIDE_MERCENARY_DETAIL_PANEL:
				_HideDetail();
				break;
		}
	}

	private void _OnMercenaries(int errCode, GuildMercenaryDown[] down)
	{
		// A failed reply is ignored, and the panel keeps the list it last showed.
		if (errCode == (int)SocketErrorCode.SUCCESSFUL)
		{
			(Facade.RetrieveProxy(GuildProxy.NAME) as GuildProxy).SetMercenaries(down);
			// Only the first reply takes a panel from the pool. A GET_ALL_MERCENARIES refresh
			// updates that same panel.
			_panel = _panel ?? Pool.GetUI<GuildMercenaryPanel>(ResConfig.GUI_GuildMercenaryPanel);
			_panel.UpdateContent();
		}
	}

	private void _OnDetail(int errCode, GuildMercenaryDetailInfoDown down)
	{
		if (errCode == (int)SocketErrorCode.SUCCESSFUL)
		{
			// After _HideDetail nulls the field, the next detail reply takes a new panel from the
			// pool.
			_infoPanel = _infoPanel ?? Pool.GetUI<GuildMercenaryInfoPanel>(ResConfig.GUI_MercenaryInfoPanel);
			_infoPanel.UpdateHeroDetailedInfoItem(down);
		}
	}

	private void _HideDetail()
	{
		// Because the field is cleared, a second call (from the notification and again from
		// OnRemove) does nothing.
		if (_infoPanel != null)
		{
			Pool.Recycle(_infoPanel.gameObject);
			_infoPanel = null;
		}
	}
}
