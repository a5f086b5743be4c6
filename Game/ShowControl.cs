/*
 * Shows one floating text notice at a time. A single ShowPanel is taken from the UI pool and kept
 * in a static field, so each Show call reuses and repositions it, and Close recycles it and clears
 * the field. Each overload calls the previous one and then changes one more setting.
 */
using UnityEngine;
using PureMVC.Patterns;

public class ShowControl
{
    static ShowPanel hint = null;
    public static void Show(string content, float showTime, bool move, Vector3 pos, float scale = 1f)
    {
        if (hint == null)
        {
            hint = Pool.GetUI<ShowPanel>("GUI_SHOW");
        }
        
        hint.transform.localPosition = pos;
        hint.transform.localScale = scale * Vector3.one;
        
        hint.content.text = content;

        // The background is sized from the label with 10 extra in width and 20 in height; a 100x30
        // label gives a 110x50 background.
        hint.bg.width = hint.content.width + 10;
        hint.bg.height = hint.content.height + 20;

        hint.ShowTime(showTime, move);
    }

    public static void Show(string content, Vector3 pos, float showTime, bool isClose, bool move, float scale = 1f)
    {
        Show(content, showTime, move, pos, scale);
        hint.bg.gameObject.SetActive(isClose);
    }   
    public static void Show(string content, Vector3 pos, int showTime, bool isClose, Color color, bool move, float scale=1f)
    {
        Show(content, pos, showTime, isClose, move, scale);
        hint.content.color = color;

    }

    public static void Show(string content, Vector3 pos, int time, bool isClose, Color color, bool move, bool isAlpha)
    {
        Show(content, pos, time, isClose, color, move);
        if (isAlpha)
            hint.bg.alpha = 0;
    }
    
    public static void Close()
    {
        if (hint != null)
        {
            Pool.Recycle(hint.gameObject);
            hint = null;
        }
    }
}
