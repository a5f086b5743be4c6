using Basic.Managers;

/// <summary>
/// The shopkeepers' lines, from the shop hint table.
/// </summary>
public class ShopBossSpeakManager
{
    public enum SpeakType
    {
        NORMAL = 1,
    }

    private static ShopBossSpeakManager _instance = new ShopBossSpeakManager();
    public static ShopBossSpeakManager instance
    {
        get { return _instance; }
    }

    /// <summary>
    /// The line of the shop for the occasion, the VIP's where there is one; empty when the table
    /// has none.
    /// </summary>
    public string GetSpeak(ShopCommodity.ShopType shop, SpeakType speak, bool vipAlwaysOpen)
    {
        ShopBossSpeakTplItem[] items = System.Array.FindAll(TPLManager.instance.shopBossSpeakTplItems,
            it => it.shoptype == (byte)shop && it.speaktype == (byte)speak);
        ShopBossSpeakTplItem item = System.Array.Find(items, it => it.vip == 1 == vipAlwaysOpen) ?? (items.Length > 0 ? items[0] : null);
        return item == null ? string.Empty : OTManager.Get(OTManager.TPL_SHOP_BOSS_FRONT + item.id + OTManager.TPL_SHOP_BOSS_SPEAK);
    }
}
