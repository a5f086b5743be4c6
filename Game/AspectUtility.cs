using UnityEngine;

/// <summary>
/// Size of the game's view on the screen, in pixels.
/// </summary>
public static class AspectUtility
{
    public static int screenWidth
    {
        get { return Screen.width; }
    }

    public static int screenHeight
    {
        get { return Screen.height; }
    }
}
