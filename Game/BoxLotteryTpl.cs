/*
 * Box lottery rows in a Unity asset: id, type byte and content text.
 */
using UnityEngine;

[System.Serializable]
public class BoxLotteryTplItem
{
    public int id;
    public byte type;
    public string content;
}

public class BoxLotteryTpl : ScriptableObject
{
    public BoxLotteryTplItem[] tpls;
}
