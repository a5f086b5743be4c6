using System;
using UnityEngine;

/// <summary>
/// Helpers for the NGUI views.
/// </summary>
public static class UIUtil
{
    public static Color BtnWrite = Color.white;
    public static Color GrayColor = new Color(0.5f, 0.5f, 0.5f, 1f);

    /// <summary>
    /// The T of the object of that name in root's tree, or null.
    /// </summary>
    public static T GetChildByName<T>(GameObject root, string name, bool includeInactive = false) where T : Component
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
    /// A chip item: its icon drawn whole in the chip frame of its grade.
    /// </summary>
    public static void SetChipSprite(UISprite icon, UISprite frame, string iconName, int quality)
    {
        icon.type = UISprite.Type.Simple;
        icon.spriteName = iconName;
        frame.spriteName = ItemManager.instance.GetGradeFrame(quality) + "_chip";
    }
}
