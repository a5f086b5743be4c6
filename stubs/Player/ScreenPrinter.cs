// The player stand-in's screen: the active objects, one a line and indented by depth, with the
// texts of their labels and the names of their sprites.
using System.Text;
using UnityEngine;

public static class ScreenPrinter
{
    public static string Print()
    {
        StringBuilder text = new StringBuilder();
        foreach (GameObject root in Loop.Roots())
        {
            _Print(root, 0, text);
        }
        return text.ToString().TrimEnd();
    }

    private static void _Print(GameObject go, int depth, StringBuilder text)
    {
        if (!go.activeSelf)
        {
            return;
        }
        text.Append(' ', depth * 2).Append(go.name);
        foreach (UILabel label in go.GetComponents<UILabel>())
        {
            if (label.enabled)
            {
                text.Append(" \"").Append(label.text).Append('"');
            }
        }
        foreach (UISprite sprite in go.GetComponents<UISprite>())
        {
            if (sprite.enabled && !string.IsNullOrEmpty(sprite.spriteName))
            {
                text.Append(" [").Append(sprite.spriteName).Append(']');
            }
        }
        text.AppendLine();
        foreach (Transform child in go.transform)
        {
            _Print(child.gameObject, depth + 1, text);
        }
    }
}
