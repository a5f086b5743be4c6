using UnityEngine;

/// <summary>
/// A notice that closes itself after a while.
/// </summary>
public class Notify : MonoBehaviour
{
    public const float SHOW_SECONDS = 2f;

    public void SetNotify(string text)
    {
        GetComponentInChildren<UILabel>().text = text;
        CancelInvoke("_Close");
        Invoke("_Close", SHOW_SECONDS);
    }

    private void _Close()
    {
        Pool.Recycle(gameObject);
    }
}
