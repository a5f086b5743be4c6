/*
 * A Unity asset that holds an array of serializable rows, which declare no fields.
 */
using UnityEngine;

//七日活动表
[System.Serializable]
public class SevenDaysTplItem
{
}

public class SevenDaysTpl : ScriptableObject
{
	public SevenDaysTplItem[] tpls;
}
