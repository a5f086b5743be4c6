/*
 * A table asset of announcement rows, each an id and its text.
 */
using UnityEngine;

//喇叭公告表
[System.Serializable]
public class HornList
{
	public int id;
	public string content;
}

public class HornTpl : ScriptableObject
{
	public HornList[] tpls;
}
