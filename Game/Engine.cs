using System.Collections.Generic;
using Basic.Interfaces;
using Basic.Managers;
using Global;
using Helper.Config;
using PureMVC.Patterns;
using UnityEngine;

/// <summary>
/// The game's start: the first scene holds this object. Awake reads the settings and starts the
/// channel SDK; Start checks the asset bundles against the CDN and loads the text of the language. Once the SDK reports the login, the game
/// connects to its server and checks its config tables; once the tables the managers read are in,
/// the managers start and the player's data is asked for. In the simulator the login loads the
/// tables from the game's own copies and enters the town, with no server. Update reconnects a
/// closed connection, hands the received packets to their listeners and ticks the tick objects.
/// </summary>
public class Engine : MonoBehaviour
{
	/// <summary>
	/// Seconds between two tries to connect.
	/// </summary>
	public const float RECONNECT_INTERVAL = 2;

	private static Engine _instance;
	public static Engine Instance
	{
		get { return _instance; }
	}

	public VersionManager versionManager = new VersionManager();
	public BundleManager bundleManager = new BundleManager();

	private List<ITickObject> _tickObjects = new List<ITickObject>();
	private float _connectTime;
	private bool _isLogin;
	private bool _isConnected;
	private bool _isManagersInited;

	public static void AddTickObject(ITickObject tickObject)
	{
		_instance._tickObjects.Add(tickObject);
	}

	void Awake()
	{
		_instance = this;
		GameConfig.Init();
		gameObject.AddComponent<SDKHelper>();
	}

	void Start()
	{
		versionManager.Check();
		OTManager.instance.LoadTplLanguage(GameConfig.LANGUAGE);
	}

	/// <summary>
	/// The channel's login is done: the game goes on to its server.
	/// </summary>
	public void OnLogin()
	{
		if (GameConfig.ISSIMULATOR)
		{
			TPLManager.instance.InitWhenSimulator();
			ModuleManager.instance.ChangeModule(typeof(TownModule));
			return;
		}
		_isLogin = true;
		_Connect();
	}

	void Update()
	{
		if (_isLogin && !SocketManager.instance.socket.Connected && Time.realtimeSinceStartup >= _connectTime + RECONNECT_INTERVAL)
		{
			_Connect();
		}
		ProtocolManager.instance.Dispatch();
		if (_isConnected && !_isManagersInited && TPLManager.instance.isVersionChecked && TPLManager.instance.openLimitTplItems != null && TPLManager.instance.heroToStoneTplItems != null)
		{
			_InitManagers();
		}
		foreach (ITickObject tickObject in _tickObjects.ToArray())
		{
			tickObject.Update();
		}
	}

	void OnDestroy()
	{
		SocketManager.instance.Close();
		if (_isConnected)
		{
			TPLManager.instance.Clear();
		}
		if (_isManagersInited)
		{
			PlayerManager.instance.Clear();
			ItemManager.instance.Clear();
			HeroManager.instance.Clear();
			PlayerPhysicalStrengthManager.Instance.Clear();
			HornManager.instance.Clear();
			InnerNoticesManager.instance.Clear();
			TaskManager.instance.Clear();
			BookManager.instance.Clear();
			GuildManager.instance.Clear();
			ChatManager.instance.Clear();
			NewActivityManager.instance.Clear();
			ShopGoodsManager.instance.Clear();
			MysteryShopTimeManager.Instance.Clear();
			Facade.Instance.RemoveMediator(ShopMediator.NAME);
		}
	}

	private void _Connect()
	{
		_connectTime = Time.realtimeSinceStartup;
		if (SocketManager.instance.Connect(GameConfig.SERVER_HOST, GameConfig.SERVER_PORT) && !_isConnected)
		{
			_isConnected = true;
			AccountManager.instance.isOnline = true;
			TPLManager.instance.Init();
			PingManager.instance.Init();
		}
	}

	/// <summary>
	/// Starts the managers, which read their tables at Init, then asks for the player's data,
	/// backpack and heroes.
	/// </summary>
	private void _InitManagers()
	{
		_isManagersInited = true;
		PlayerManager.instance.Init();
		ItemManager.instance.Init();
		HeroManager.instance.Init();
		PlayerPhysicalStrengthManager.Instance.Init();
		HornManager.instance.Init();
		InnerNoticesManager.instance.Init();
		HeroToStoneManager.Instance.Init();
		TaskManager.instance.Init();
		BookManager.instance.Init();
		GuildManager.instance.Init();
		ChatManager.instance.Init();
		NewActivityManager.instance.Init();
		ShopGoodsManager.instance.Init();
		MysteryShopTimeManager.Instance.Init();
		Facade.Instance.RegisterProxy(new PlayerProxy());
		Facade.Instance.RegisterProxy(new HeroProxy());
		Facade.Instance.RegisterProxy(new TaskProxy());
		Facade.Instance.RegisterProxy(new ChatProxy());
		Facade.Instance.RegisterProxy(new FormationProxy());
		Facade.Instance.RegisterProxy(new GuildProxy());
		Facade.Instance.RegisterMediator(new ShopMediator());
		EventManager.AddListener<System.Action>(PlayerManager.instance, PlayerManager.UPDATE_PLAYER, _OnPlayerArrived, false, true);
		ProtocolManager.Send(13001);
		ProtocolManager.Send((int)NetProtocol.PTID.PT_GetItem_info);
		ProtocolManager.Send((int)NetProtocol.PTID.PT_GetHero_info);
	}

	/// <summary>
	/// The player's data comes after every table reply: the table versions can be saved, and the
	/// game enters the town.
	/// </summary>
	private void _OnPlayerArrived()
	{
		TPLManager.instance.SaveTplVersion();
		ModuleManager.instance.ChangeModule(typeof(TownModule));
	}
}
