using UnityEngine;

/// <summary>
/// The Cyronex SDK that the game's own clients carry beside their channel's SDK.
/// </summary>
public class Cyronex_AndroidSDKHelper : MonoBehaviour
{
    public static void AddCyronexSDK()
    {
        Engine.Instance.gameObject.AddComponent<Cyronex_AndroidSDKHelper>();
    }
}
