using System.Collections.Generic;
using Basic.Interfaces;
using Basic.Managers;
using Global;
using Helper.Config;
using UnityEngine;

/// <summary>
/// The game's start: the first scene holds this object. Awake reads the settings and starts the
/// channel SDK; once the SDK reports the login, the game connects to its server. Update reconnects
/// a closed connection, hands the received packets to their listeners and ticks the tick objects.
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
	public BundleManager bundleManger = new BundleManager();

	private List<ITickObject> _tickObjects = new List<ITickObject>();
	private float _connectTime;
	private bool _isLogin;
	private bool _isConnected;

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

	/// <summary>
	/// The channel's login is done: the game goes on to its server.
	/// </summary>
	public void OnLogin()
	{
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
		foreach (ITickObject tickObject in _tickObjects.ToArray())
		{
			tickObject.Update();
		}
	}

	void OnDestroy()
	{
		SocketManager.instance.Close();
	}

	private void _Connect()
	{
		_connectTime = Time.realtimeSinceStartup;
		if (SocketManager.instance.Connect(GameConfig.SERVER_HOST, GameConfig.SERVER_PORT) && !_isConnected)
		{
			_isConnected = true;
			AccountManager.instance.isOnline = true;
			// First connection: the managers' Init go here.
		}
	}
}
