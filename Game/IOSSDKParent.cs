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
        // macOS editor, here and in StartGetDevicesInfo.
        if (Application.platform != RuntimePlatform.OSXEditor)
        {
            _InitDevicesInfo(callBackObjectName);
        }
    }

    //获取硬件信息
    public override void StartGetDevicesInfo()
    {
        if (Application.platform != RuntimePlatform.OSXEditor)
        {
            _StartGetDevicesInfo();
        }
    }

    protected virtual string CreateUserInfo(string type, string userId, string userName, string password, string token)
    {
        string strMsgInfo = string.Empty;
        // Values are URL encoded, so an "&" or "=" in a field stays inside it.
        strMsgInfo = "type=" + System.Uri.EscapeDataString(type) + "&id=" + System.Uri.EscapeDataString(userId) + "&userName=" + System.Uri.EscapeDataString(userName)
            + "&password=" + System.Uri.EscapeDataString(password) + "&token=" + System.Uri.EscapeDataString(token);
        return strMsgInfo;
    }
}
