/*
 * Combine rows in a Unity asset, each an id and an int array of equipment.
 */
using System;
using UnityEngine;

[Serializable]
public class CombineEntity
{
	public int id;
    public int[] equipments;//1-5位熔炼，6－7橙色史诗，8－9橙色传说，10－11红色史诗，12－13红色传说,14－15粉色传说
}

public class CombineTpl : ScriptableObject
{
	public CombineEntity[] tpls;
}
