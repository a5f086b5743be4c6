using UnityEngine;
using System.Runtime.InteropServices;

public class IOSSDKParent : SDKParent
{
    //加载动态库
    [DllImport("__Internal")]
    private static extern void _InitDevicesInfo(string callBackObjectName);

    [DllImport("__Internal")]
    private static extern void _StartGetDevicesInfo();

    //初始化
    public override void Init(string callBackObjectName)
    {
        // The native library exists only in device builds, so it is skipped when running in the
        // macOS editor.
        if (Application.platform != RuntimePlatform.OSXEditor)
        {
            _InitDevicesInfo(callBackObjectName);
        }
    }

    //获取硬件信息
    public override void StartGetDevicesInfo()
    {
        _StartGetDevicesInfo();
    }

    protected virtual string CreateUserInfo(string type, string userId, string userName, string password, string token)
    {
        string strMsgInfo = string.Empty;
        // Values are joined without URL encoding, so an "&" or "=" in any field would break the
        // format.
        strMsgInfo = "type=" + type + "&id=" + userId + "&userName=" + userName + "&password=" + password + "&token=" + token;
        return strMsgInfo;
    }
}
