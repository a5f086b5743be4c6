using System;
using UnityEngine;

/// <summary>
/// Helpers for the NGUI views.
/// </summary>
public static class UIUtil
{
    /// <summary>
    /// The colour of what may be used.
    /// </summary>
    public static Color BtnWhite
    {
        get { return Color.white; }
    }

    /// <summary>
    /// The colour of what may not be used.
    /// </summary>
    public static Color GrayColor
    {
        get { return new Color(0.5f, 0.5f, 0.5f, 1); }
    }

    /// <summary>
    /// The T of the object of that name in root's tree, or null. Hidden objects are found too: the
    /// callers look up again what they hid (FormationPanel's dead markers).
    /// </summary>
    public static T GetChildByName<T>(GameObject root, string name, bool includeInactive = true) where T : Component
    {
        return GetComponentByName(root.GetComponentsInChildren<T>(includeInactive), name);
    }

    public static T GetComponentByName<T>(T[] components, string name) where T : Component
    {
        return Array.Find(components, it => it.name == name);
    }

    /// <summary>
    /// A colour from its red, green, blue and alpha bytes.
    /// </summary>
    public static Color ChangeBytesToColor(byte[] rgba)
    {
        return new Color(rgba[0] / 255f, rgba[1] / 255f, rgba[2] / 255f, rgba[3] / 255f);
    }

    /// <summary>
    /// The sprite of the button's art, on its object.
    /// </summary>
    public static void SetButtonSpriteName(UIButton button, string spriteName)
    {
        button.GetComponent<UISprite>().spriteName = spriteName;
    }

    public static void SetButtonColor(UIButton button, Color color)
    {
        button.GetComponent<UISprite>().color = color;
    }

    /// <summary>
    /// A chip item: its icon drawn whole in the chip frame of its grade.
    /// </summary>
    public static void SetChipSprite(UISprite icon, UISprite frame, string iconName, int quality)
    {
        icon.type = UISprite.Type.Simple;
        icon.spriteName = iconName;
        frame.spriteName = ItemManager.instance.GetGradeFrame(quality) + "_chip";
    }
}
