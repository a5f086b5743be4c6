/*
 * Android channel helper with Chartboost, Facebook help and JPush turned off. On start it reads
 * the device info string from Java, passes it to SDKHelper and posts the device-info-finished
 * message. ShowLoginView reports a login success without showing any view, and the logout callback
 * quits the application.
 */
using UnityEngine;
using LitJson;

public class Jaltelin_4399_AndroidSDKHelper : AndriodSDKParent
{
    protected override bool _useChartboost { get { return false; } }

    protected override bool _useFacebookHelp { get { return false; } }

    protected override bool _useJPush { get { return false; } }


    protected override void Start()
    {
        base.Start();
        string deviceInfo = javaObject.Call<string>("getDevicesInfo");

        Debug.Log("devicesInfo = " + deviceInfo);
        SDKHelper.instance.SetDevicesInfo(deviceInfo);

        SDKHelper.instance.OnMessage(MSG_GET_DEVEICES_INFO_FINISH);
    }

    public override void LoginOut()
    {
        Debug.Log("LoginOut");
        javaObject.Call("doLogout");
    }

    /// <summary>
    /// 返回登录界面回调后退出游戏
    /// </summary>
    public override void LogOutCallback()
    {
        //退出游戏		
        Application.Quit();
    }

    public override void DoExit()
    {
        base.DoExit();
    }

    public override void Buy(string[] info)
    {
        // info needs at least three entries. The third must be JSON with an integer productId,
        // which picks the shop commodity whose name goes to doCharge along with that JSON.
        string productId = info[0];
        string purchaseCost = info[1];
        string extraParam = info[2];
        Debug.Log("doCharge");

        JsonData tBankResult = JsonMapper.ToObject(extraParam);
        string name = ShopGoodsManager.instance.GetCommodityById((int)tBankResult["productId"]).commodity_name;

        javaObject.Call("doCharge", extraParam, name);
    }

    protected override short _DeserializeChannelLabel(string channelLabel)
    {
        // Every label string maps to the same code.
        return 125; //CG_ANDROID_BANKCARD
    }

    public override void ShowLoginView()
    {
        SDKHelper.instance.OnMessage(MSG_LOGIN_SUCCESS);
    }
}
