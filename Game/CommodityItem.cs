/*
 * Fills one shop cell from a ShopCommodityItem: the setter looks up the commodity by its id, shows
 * the goods entity's name when the item table has one (else the commodity's own name), and picks
 * the currency sprite by currency_type.
 */
using UnityEngine;

/// <summary>
/// One good of the shop: its name, price and the sprite of its currency (ShopCommodity.CurrencyType).
/// </summary>
public class CommodityItem : MonoBehaviour
{
    private static readonly string[] CURRENCY_SPRITES = { "", "diamond", "1081", "Point", "80" };

    public ShopPanel parent;

    public ShopCommodityItem ItemData
    {
        set
        {
            ShopCommodity commodity = ShopGoodsManager.instance.GetCommodityById(value.commodity_id);
            GoodsEntity goods = ItemManager.instance.GetGoodsEntity(commodity.type_id);
            UIUtil.GetChildByName<UILabel>(gameObject, "txtName").text = goods == null ? commodity.commodity_name : goods.goods_name;
            UIUtil.GetChildByName<UILabel>(gameObject, "txtPrice").text = commodity.price.ToString();
            // currency_type indexes CURRENCY_SPRITES directly, so a type outside the array's range
            // throws.
            UIUtil.GetChildByName<UISprite>(gameObject, "imgCurrency").spriteName = CURRENCY_SPRITES[commodity.currency_type];
        }
    }
}
