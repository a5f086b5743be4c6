using System;
using System.IO;
using UnityEngine;

/// <summary>
/// The game's settings. The launch profile is the PlatformDataAll entry that the GAME_PROFILE
/// setting (environment) names, Debug_ZH_CN when unset; the language is the saved one, else the
/// profile's. The server is at the GAME_SERVER_HOST and GAME_SERVER_PORT settings, else at
/// 127.0.0.1 and the profile's port; its HTTP service at the GAME_HTTP_URL setting, else on the
/// server's next port; its CDN at the GAME_CDN_URL setting, else at the HTTP service. GAME_USE_RESOURCES=0
/// takes assets from the downloaded bundles.
/// </summary>
public class GameConfig
{
	private static GameConfig _instance = new GameConfig();
	public static GameConfig instance
	{
		get { return _instance; }
	}

	/// <summary>
	/// Width of the battle field in world units.
	/// </summary>
	public const int BATTLE_WIDTH = 12;
	public const int FRAME_RATE = 30;

	/// <summary>
	/// A simulator build runs no UI and sends no requests of its own.
	/// </summary>
	public static bool ISSIMULATOR = false;

	/// <summary>
	/// Size the UI is designed for.
	/// </summary>
	public static Vector2 UISIZE = new Vector2(960, 640);

	/// <summary>
	/// Assets come from Resources rather than from downloaded bundles.
	/// </summary>
	public static bool USE_RESOURCES = true;

	public static PlatformData platformData;
	public static Language LANGUAGE;
	public static string BUNDLE_VERSION;
	/// <summary>
	/// Folder of the table copies shipped with the game.
	/// </summary>
	public static string DATA_PATH;
	/// <summary>
	/// Writable folder of downloaded tables.
	/// </summary>
	public static string CACHE_ASSETS_PATH;
	public static string SERVER_HOST;
	public static int SERVER_PORT;
	public static string HTTP_URL;
	/// <summary>
	/// Address of the asset bundles and their version list.
	/// </summary>
	public static string CDN_URL;

	/// <summary>
	/// The client carries the Cyronex SDK.
	/// </summary>
	public bool hasCyronexSDK;

	static GameConfig()
	{
		Init();
	}

	public static void Init()
	{
		string profile = Environment.GetEnvironmentVariable("GAME_PROFILE");
		PlatformDataEnum id = string.IsNullOrEmpty(profile) ? PlatformDataEnum.Debug_ZH_CN : (PlatformDataEnum)Enum.Parse(typeof(PlatformDataEnum), profile);
		platformData = Array.Find(PlatformDataAll.all, it => it.id == id);
		Log.isDebug = platformData.versionType != VersionType.release;
		BUNDLE_VERSION = platformData.bundleVersion;
		DATA_PATH = Path.Combine(Application.dataPath, "Data");
		CACHE_ASSETS_PATH = Path.Combine(Application.persistentDataPath, "Cache");
		SERVER_HOST = Environment.GetEnvironmentVariable("GAME_SERVER_HOST") ?? "127.0.0.1";
		string port = Environment.GetEnvironmentVariable("GAME_SERVER_PORT");
		SERVER_PORT = string.IsNullOrEmpty(port) ? platformData.port : int.Parse(port);
		HTTP_URL = Environment.GetEnvironmentVariable("GAME_HTTP_URL") ?? "http://" + SERVER_HOST + ":" + (SERVER_PORT + 1) + "/";
		CDN_URL = Environment.GetEnvironmentVariable("GAME_CDN_URL") ?? HTTP_URL;
		USE_RESOURCES = Environment.GetEnvironmentVariable("GAME_USE_RESOURCES") != "0";
		ISSIMULATOR = Environment.GetEnvironmentVariable("GAME_SIMULATOR") == "1";
		int saved = GamePrefs.GetInt("jzLanguage");
		LANGUAGE = Enum.IsDefined(typeof(Language), saved) ? (Language)saved : platformData.language;
	}
}
