using System.Collections.Generic;
using Basic.Managers;
using Basic.Net.Protocol;
using NetProtocol;

/// <summary>
/// The shops open for an hour from the server time each one appears; a VIP of the shop's level
/// keeps the mystery and black shops open. Each appearance is the event "UPDATE_SUPER_SHOP_TIME".
/// </summary>
public class MysteryShopTimeManager : IManager
{
    public const int OPEN_SECONDS = 3600;

    private static MysteryShopTimeManager _instance = new MysteryShopTimeManager();
    public static MysteryShopTimeManager Instance
    {
        get { return _instance; }
    }

    private Dictionary<ShopCommodity.ShopType, int> _showTime = new Dictionary<ShopCommodity.ShopType, int>();

    public void Init()
    {
        ProtocolManager.AddListener<PtAction<MysteryShopTimeDown>>((int)ShopProtocol.MYSTERY_SHOP_TIME_DOWN, _OnShopTime);
    }

    public void Clear()
    {
        ProtocolManager.RemoveListener<PtAction<MysteryShopTimeDown>>((int)ShopProtocol.MYSTERY_SHOP_TIME_DOWN, _OnShopTime);
        _showTime.Clear();
    }

    private void _OnShopTime(int errCode, MysteryShopTimeDown down)
    {
        if (errCode == (int)SocketErrorCode.SUCCESSFUL)
        {
            _showTime[(ShopCommodity.ShopType)down.shopType] = down.showTime;
            EventManager.Dispatch(this, "UPDATE_SUPER_SHOP_TIME");
        }
    }

    /// <summary>
    /// The server time the shop appeared, 0 when it has not.
    /// </summary>
    public int GetShowTime(ShopCommodity.ShopType type)
    {
        int time;
        _showTime.TryGetValue(type, out time);
        return time;
    }

    public bool IsCanOpenShop(ShopCommodity.ShopType type)
    {
        int vipLevel = type == ShopCommodity.ShopType.SHOP_TYPE_MYSTERY ? PlayerManager.instance.showHideShopVipLevel
            : type == ShopCommodity.ShopType.SHOP_TYPE_BLACK ? PlayerManager.instance.showBlackShopVipLevel : int.MaxValue;
        return PlayerManager.me.playerVipLevel >= vipLevel && PlayerManager.me.playerLevel >= PlayerManager.instance.showShopLevel
            || GetShowTime(type) > 0 && TimeManager.instance.GetTimeInterval(GetShowTime(type)) <= OPEN_SECONDS;
    }
}
