using System;
using UnityEngine;

/// <summary>
/// Adds the SDK of the launch profile's platform to its object and answers the SDK's messages:
/// once the device info is there it shows the login, and a login goes on to the game's server.
/// </summary>
public class SDKHelper : MonoBehaviour
{
	public enum MessageType
	{
		levelUp,
		enterGame
	}

	private static SDKHelper _instance;
	public static SDKHelper instance
	{
		get { return _instance; }
	}

	private SDKParent _sdk;
	private string _devicesInfo;
	private bool _isLoginShown;

	void Awake()
	{
		_instance = this;
		_sdk = (SDKParent)gameObject.AddComponent(_GetSDKType(GameConfig.platformData));
	}

	/// <summary>
	/// The platform's own helper (an iOS one only for a profile of the iOS device), else the Android
	/// or iOS one of the profile's device.
	/// </summary>
	private static Type _GetSDKType(PlatformData profile)
	{
		switch (profile.platform)
		{
			case SDKPlatform.zalmerio:
				return typeof(ZALMERIO_SDKHelper);
			case SDKPlatform.jaltelin_4399:
				return typeof(Jaltelin_4399_AndroidSDKHelper);
			case SDKPlatform.jaltelin_onesdk when profile.id.ToString().Contains("_ios_"):
				return typeof(Jaltelin_AppStore_IOSSDKHelper);
			case SDKPlatform.jaltelin_haima when profile.id.ToString().Contains("_ios_"):
				return typeof(Jaltelin_HaiMa_IOSSDKHelper);
			default:
				string id = profile.id.ToString();
				return id.Contains("_android_") ? typeof(AndriodSDKParent) : id.Contains("_ios_") ? typeof(IOSSDKParent) : typeof(SDKParent);
		}
	}

	public void SetDevicesInfo(string devicesInfo)
	{
		_devicesInfo = devicesInfo;
	}

	/// <summary>
	/// The SDK's messages, also sent by the native side to this object.
	/// </summary>
	public void OnMessage(string msg)
	{
		Log.Debug("SDK message: " + msg);
		switch (msg)
		{
			case SDKParent.MSG_GET_DEVEICES_INFO_FINISH:
				if (!_isLoginShown)
				{
					_isLoginShown = true;
					_sdk.ShowLoginView();
				}
				break;
			case SDKParent.MSG_LOGIN_SUCCESS:
				Engine.Instance.OnLogin();
				break;
			case SDKParent.MSG_LOGOUT:
				_sdk.LogOutCallback();
				break;
		}
	}

	public void AfterEnterGame()
	{
		SendUserInfoToLJ(MessageType.enterGame);
	}

	/// <summary>
	/// Reports the player's change to the platform's user-info service, which is not reached from
	/// here: the report goes to the log.
	/// </summary>
	public void SendUserInfoToLJ(MessageType type)
	{
		Log.Debug("SDK user info: " + type);
	}
}
