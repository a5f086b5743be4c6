using UnityEngine;

/// <summary>
/// The shopkeeper's speech bubble: shows a line for a few seconds.
/// </summary>
public class ShopBossSpeakControl : MonoBehaviour
{
    public const float SHOW_SECONDS = 3f;

    public void Reset(ShopCommodity.ShopType shop, ShopBossSpeakManager.SpeakType speak, bool vipAlwaysOpen)
    {
        GetComponentInChildren<UILabel>().text = ShopBossSpeakManager.instance.GetSpeak(shop, speak, vipAlwaysOpen);
        CancelInvoke("_Hide");
        Invoke("_Hide", SHOW_SECONDS);
    }

    private void _Hide()
    {
        gameObject.SetActive(false);
    }
}
