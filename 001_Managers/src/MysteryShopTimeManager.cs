using System.Collections.Generic;
using Basic.Managers;

/// <summary>
/// The shops open for a time: the server time each one closes. Listeners of "UPDATE_SUPER_SHOP_TIME"
/// use it as the event context.
/// </summary>
public class MysteryShopTimeManager
{
    private static MysteryShopTimeManager _instance = new MysteryShopTimeManager();
    public static MysteryShopTimeManager Instance
    {
        get { return _instance; }
    }

    public Dictionary<ShopCommodity.ShopType, int> closeTime = new Dictionary<ShopCommodity.ShopType, int>();

    public bool IsCanOpenShop(ShopCommodity.ShopType type)
    {
        int time;
        return closeTime.TryGetValue(type, out time) && TimeManager.instance.GetTimeInterval(time) < 0;
    }
}
