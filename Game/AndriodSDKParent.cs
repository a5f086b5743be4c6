/*
 * Connects the SDK base class to the Android side through JNI. The current Unity player activity
 * is looked up on first use and cached, and a null result is looked up again on the next access.
 * Start registers this GameObject's name and "OnMessage" with Java, and user info is returned by a
 * Java call as a string.
 */
using UnityEngine;
using JsonFx.Json;
using PureMVC.Patterns;

public class AndriodSDKParent : SDKParent
{
    private AndroidJavaObject _javaObject;

    public AndroidJavaObject javaObject
    {
        get
        {
            if (this._javaObject == null)
            {
                Debug.Log(" create Unity Player once");
                AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                _javaObject = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            }
            if (_javaObject != null)
            {
                Debug.Log(_javaObject);
            }
            else
            {
                Debug.Log("get static object fail ***");
            }
            return _javaObject;
        }
    }

    protected override void Start()
    {
        // The Java side gets the receiver's object and method names before base.Start runs, so
        // callbacks have a target from the start.
        javaObject.Call("cgInitDelegate", gameObject.name, "OnMessage");
        base.Start();
    }

    protected override string _GetUserInfo()
    {
        return javaObject.Call<string>("cgGetUserInfo");
    }

    //登出
    public override void LoginOut()
    {
        _javaObject.Call("doLogout");
    }
}
