/*
 * Keeps the most recent broadcast notice from the server and resolves notice text from the horn
 * template table. Init subscribes _OnUpdateHorn to the broadcast protocol and Clear removes it.
 * Each broadcast replaces horn when the message is not null and then dispatches SYSTEM_NOTICE, so
 * listeners read horn or call GetHorn after the event.
 */
using UnityEngine;
using Basic.Managers;
using NetProtocol;

public class HornManager : IManager
{
	public const string SYSTEM_NOTICE = "SYSTEM_NOTICE";
	
	private static HornManager _instance = new HornManager();
	
	public System_noticeDown horn = new System_noticeDown();
	
	public HornManager()
	{
		// A second constructor call only logs a message; it still builds a separate object.
		if(_instance != null)
		{
			Log.Debug("Please use instance to get HornManager");
		}		
	}
	
	public static HornManager instance
	{
		get
		{
			return _instance;
		}
	}
	
	public void Init()
	{
		ProtocolManager.AddListener<Basic.Net.Protocol.PtAction<System_noticeDown>>((int)PTID.PT_BROADCAST_NOTICE, _OnUpdateHorn);
	}
	
	public void Clear()
	{
		ProtocolManager.RemoveListener<Basic.Net.Protocol.PtAction<System_noticeDown>>((int)PTID.PT_BROADCAST_NOTICE, _OnUpdateHorn);
	}
	
	private void _OnUpdateHorn(int errCode, System_noticeDown down)
	{
		if(down != null)
		{
			horn = down;
		}
		// Dispatched even when the message is null; horn then keeps the earlier notice.
		EventManager.Dispatch(instance, SYSTEM_NOTICE);
	}
	
	public HornList GetHorn(int id)
	{
		HornList hornCfg = System.Array.Find(TPLManager.instance.hornTplItems, e => e.id == id);
		// With no template row for id, a new entry is built from the id of the stored notice
		// rather than the requested id, and its content is the localized text for that notice.
		if(hornCfg == null)
		{
		    HornList tmpHornCfg = new HornList();
            tmpHornCfg.id = horn.notice_id;
            tmpHornCfg.content = OTManager.Get("cfg_notice_" + tmpHornCfg.id + "_content");
            return tmpHornCfg;
		}
		// Content is written onto the shared template entry, so later readers of that row see the
		// current language text.
		hornCfg.content = OTManager.Get("cfg_notice_" + hornCfg.id + "_content");
		return hornCfg;
	}
}
