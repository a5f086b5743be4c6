using UnityEngine;

/// <summary>
/// A short notice that floats up and fades.
/// </summary>
public static class Hint
{
    public static void Show(string content)
    {
        ShowControl.Show(content, 2f, true, Vector3.zero);
    }
}
