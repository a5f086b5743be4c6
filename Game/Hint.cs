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

    /// <summary>
    /// The notice at a height above the centre.
    /// </summary>
    public static void Show(string content, int y)
    {
        ShowControl.Show(content, 2f, true, new Vector3(0, y, 0));
    }
}
