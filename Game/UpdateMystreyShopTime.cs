using Basic.Managers;
using UnityEngine;

/// <summary>
/// On the shop while a timed shop is shown: the time it stays open, in the label "txtShopTime".
/// </summary>
public class UpdateMystreyShopTime : MonoBehaviour
{
    private ShopCommodity.ShopType _shopType;
    private UILabel _txtShopTime;

    public void Init(ShopCommodity.ShopType shopType)
    {
        _shopType = shopType;
        _txtShopTime = UIUtil.GetChildByName<UILabel>(gameObject, "txtShopTime", true);
        _txtShopTime.gameObject.SetActive(true);
        Update();
    }

    void Update()
    {
        int left = MysteryShopTimeManager.OPEN_SECONDS - (int)TimeManager.instance.GetTimeInterval(MysteryShopTimeManager.Instance.GetShowTime(_shopType));
        _txtShopTime.text = OTManager.Get("shop_super_left_time1", TimeManager.instance.ChangeTimeToString(Mathf.Max(0, left)));
    }

    void OnDisable()
    {
        if (_txtShopTime != null)
        {
            _txtShopTime.gameObject.SetActive(false);
        }
    }
}
