using UnityEngine;

/// <summary>
/// The town scene's view: its buildings, their markers and the first places of the camera.
/// </summary>
public class Layout_HollUI : MonoBehaviour
{
    public BtnSet btnPVP, btnshop, btnGuild, btnBattle, btnLottery, btnExpedition, btnHideShop, btnActivityBattle, btnEnchant, btnProphesy;
    public GameObject goGuildFightFlag, goPvpShow, goRewardShow, goActivityShow, goGuildAppliersShow;
    public Vector3 afterOpenGuildCameraPos, beforeOpenGuildCameraPos;
}
