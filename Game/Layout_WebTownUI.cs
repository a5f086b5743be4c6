using UnityEngine;

/// <summary>
/// The web town HUD's view.
/// </summary>
public class Layout_WebTownUI : MonoBehaviour
{
    public UISprite m_spSound;
    public UIButton btnHero, btnBackPack, btnActivity, btnMail, btnTask, btnSound, btnSystemSeting;
    public GameObject goShowActivity, goShowHero, goShowTask, goShowSign, bottom, chat, activityShow;
}
