using System.Collections.Generic;
using Basic.Managers;
using Basic.Net.Protocol;
using NetProtocol;

/// <summary>
/// The goods on sale, from the goods and refresh replies; each reply is the event
/// "UPDATE_SHOP_GOODS".
/// </summary>
public class ShopGoodsManager : IManager
{
    public const string UPDATE_SHOP_GOODS = "UPDATE_SHOP_GOODS";

    private static ShopGoodsManager _instance = new ShopGoodsManager();
    public static ShopGoodsManager instance
    {
        get { return _instance; }
    }

    private List<ShopCommodityItem> _goods = new List<ShopCommodityItem>();

    public int RefreshNum { get; private set; }

    public int UpdateTime { get; private set; }

    public void Init()
    {
        ProtocolManager.AddListener<PtAction<ShopGoodsDown>>((int)ShopProtocol.GET_SHOP_GOODS_UP, _OnGoods);
        ProtocolManager.AddListener<PtAction<ShopGoodsDown>>((int)ShopProtocol.REFRESH_SHOP_GOODS_UP, _OnGoods);
    }

    public void Clear()
    {
        ProtocolManager.RemoveListener<PtAction<ShopGoodsDown>>((int)ShopProtocol.GET_SHOP_GOODS_UP, _OnGoods);
        ProtocolManager.RemoveListener<PtAction<ShopGoodsDown>>((int)ShopProtocol.REFRESH_SHOP_GOODS_UP, _OnGoods);
        _goods.Clear();
    }

    private void _OnGoods(int errCode, ShopGoodsDown down)
    {
        if (errCode == (int)SocketErrorCode.SUCCESSFUL)
        {
            _goods = new List<ShopCommodityItem>(down.goods);
            RefreshNum = down.refreshNum;
            UpdateTime = down.updateTime;
            EventManager.Dispatch(this, UPDATE_SHOP_GOODS);
        }
    }

    /// <summary>
    /// The row of the shop table, or null.
    /// </summary>
    public ShopCommodity GetCommodityById(int id)
    {
        return System.Array.Find(TPLManager.instance.shopCommodityTplItems, it => it.commodity_id == id);
    }

    /// <summary>
    /// The goods on sale whose row is of that shop.
    /// </summary>
    public List<ShopCommodityItem> GetShopGoodsList(ShopCommodity.ShopType type)
    {
        return _goods.FindAll(it => GetCommodityById(it.commodity_id).shoptype == (byte)type);
    }
}
