using UnityEngine;

/// <summary>
/// The town's top-right bar: its menu works unless the HUD state disables the menu, its task
/// button only with the whole HUD.
/// </summary>
public class TownRightBar : MonoBehaviour
{
    public UIButton btnMenu, btnTask;

    public void SetBtnEnable(TownUIBase.State state)
    {
        btnMenu.isEnabled = state != TownUIBase.State.Bar_DisableMenu;
        btnTask.isEnabled = state == TownUIBase.State.Bar_Menu;
    }
}
