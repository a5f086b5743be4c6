using UnityEngine;

/// <summary>
/// The channel SDK of a launch profile, on the Engine object. This base is a channel with no SDK of
/// its own: no native device info, no login screen, no store.
/// </summary>
public class SDKParent : MonoBehaviour
{
	public const string MSG_LOGIN_SUCCESS = "MSG_LOGIN_SUCCESS";
	public const string MSG_GET_DEVEICES_INFO_FINISH = "MSG_GET_DEVEICES_INFO_FINISH";
	public const string MSG_LOGOUT = "MSG_LOGOUT";

	protected virtual bool _useChartboost { get { return false; } }

	protected virtual bool _useFacebookHelp { get { return false; } }

	protected virtual bool _useJPush { get { return false; } }

	/// <summary>
	/// Runs once the native callback is registered: starts the services the channel uses,
	/// initializes the SDK and asks for the device info.
	/// </summary>
	protected virtual void Start()
	{
		_StartService("Chartboost", _useChartboost);
		_StartService("Facebook help", _useFacebookHelp);
		_StartService("JPush", _useJPush);
		Init(gameObject.name);
		StartGetDevicesInfo();
	}

	/// <summary>
	/// The ad, help and push services are not reached from here: starting one goes to the log.
	/// </summary>
	private void _StartService(string service, bool isUsed)
	{
		if (isUsed)
		{
			Log.Debug("SDK service: " + service);
		}
	}

	public virtual void Init(string callBackObjectName)
	{
	}

	public virtual void StartGetDevicesInfo()
	{
		SDKHelper.instance.OnMessage(MSG_GET_DEVEICES_INFO_FINISH);
	}

	protected virtual string _GetUserInfo()
	{
		return string.Empty;
	}

	public virtual void ShowLoginView()
	{
		SDKHelper.instance.OnMessage(MSG_LOGIN_SUCCESS);
	}

	public virtual void LoginOut()
	{
		SDKHelper.instance.OnMessage(MSG_LOGOUT);
	}

	public virtual void LogOutCallback()
	{
	}

	public virtual void DoExit()
	{
		Application.Quit();
	}

	public virtual void Buy(string[] info)
	{
	}

	protected virtual short _DeserializeChannelLabel(string channelLabel)
	{
		return (short)GameConfig.platformData.channelLabel;
	}
}
