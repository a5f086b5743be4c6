/*
 * It holds the close, refresh and paging buttons, the goods box and its scroll view, and the
 * labels for shop name, currency and update time.
 */
using UnityEngine;

/// <summary>
/// The shop window's view.
/// </summary>
public class Layout_ShopPanel : MonoBehaviour
{
    public UIButton btnClose, btnWebClose, RefreshBtn, upBtn, nextBtn;
    public PhalanxBox m_PhalanxBox;
    public UILabel m_lapShopName, m_labCurrencyNum, m_labUpdateTime;
    public UISprite m_spBoss, m_spCurrencyType, m_spCurrencyBg;
    public GameObject m_objSpeak;
    public UIScrollView m_ScrollView;
}
