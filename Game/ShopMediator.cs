/*
 * Each notification is handled on its own: show and hide fetch panels from Pool and recycle them,
 * and the two request notes send the shop type from the body. The goods come back later, through
 * ShopGoodsManager's UPDATE_SHOP_GOODS event, and not through a notification. That event is
 * listened to from OnRegister to OnRemove, and _shop ties the two paths together. Goods that
 * arrive while no shop panel is held are stored by the manager but not drawn.
 */
using System;
using System.Collections.Generic;
using Basic.Managers;
using NetProtocol;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// Opens and closes the shop and the super shop entry, asks the server for the shop's goods and
/// draws them when they arrive.
/// </summary>
public class ShopMediator : Mediator
{
    public new const string NAME = "ShopMediator";

    private ShopPanel _shop;
    private SuperShopEntryPanel _superShopEntry;

    public ShopMediator() : base(NAME) { }

    public override void OnRegister()
    {
        EventManager.AddListener<Action>(ShopGoodsManager.instance, ShopGoodsManager.UPDATE_SHOP_GOODS, _OnGoods);
    }

    public override void OnRemove()
    {
        EventManager.RemoveListener<Action>(ShopGoodsManager.instance, ShopGoodsManager.UPDATE_SHOP_GOODS, _OnGoods);
    }

    public override IList<string> ListNotificationInterests()
    {
        return new List<string> { "SHOW_SHOP", "HIDE_SHOP", "REGET_SHOP_COMMODITY_DATA", "REFRESH_SHOP_COMMODITY",
            "SHOW_SUPER_SHOP_ENTRY_PANEL", "HIDE_SUPER_SHOP_ENTRY_PANEL" };
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "SHOW_SHOP":
                _shop = Pool.GetUI<ShopPanel>("GUI_Shop", true);
                // The body has to hold the shop type, or this cast throws.
                _shop.ShopType = (ShopCommodity.ShopType)notification.Body;
                break;
            case "HIDE_SHOP":
                // A hide with no shop open does nothing. Clearing _shop keeps _OnGoods from
                // redrawing a recycled panel.
                if (_shop != null)
                {
                    Pool.Recycle(_shop.gameObject);
                    _shop = null;
                }
                break;
            case "REGET_SHOP_COMMODITY_DATA":
                // Unboxing to byte needs a boxed byte here. A boxed ShopType, whose underlying
                // type is int, would throw.
                ProtocolManager.Send((int)ShopProtocol.GET_SHOP_GOODS_UP, new ShopGoodsUp { shopType = (byte)notification.Body });
                break;
            case "REFRESH_SHOP_COMMODITY":
                ProtocolManager.Send((int)ShopProtocol.REFRESH_SHOP_GOODS_UP, new ShopGoodsUp { shopType = (byte)notification.Body });
                break;
            case "SHOW_SUPER_SHOP_ENTRY_PANEL":
                _superShopEntry = Pool.GetUI<SuperShopEntryPanel>("GUI_SuperShopEntry", true);
                break;
            case "HIDE_SUPER_SHOP_ENTRY_PANEL":
                if (_superShopEntry != null)
                {
                    Pool.Recycle(_superShopEntry.gameObject);
                    _superShopEntry = null;
                }
                break;
        }
    }

    /// <summary>
    /// Runs after each successful goods or refresh reply, once the manager has already replaced its
    /// list.
    /// </summary>
    private void _OnGoods()
    {
        if (_shop != null)
        {
            _shop.UpdateShop();
        }
    }
}
