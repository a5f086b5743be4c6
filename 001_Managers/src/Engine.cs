using Basic.Managers;
using Helper.Config;
using UnityEngine;

/// <summary>
/// The game's start: the first scene holds this object. Awake reads the settings and starts the
/// channel SDK.
/// </summary>
public class Engine : MonoBehaviour
{
	private static Engine _instance;
	public static Engine Instance
	{
		get { return _instance; }
	}

	public VersionManager versionManager = new VersionManager();
	public BundleManager bundleManger = new BundleManager();

	void Awake()
	{
		_instance = this;
		GameConfig.Init();
		gameObject.AddComponent<SDKHelper>();
	}
}
