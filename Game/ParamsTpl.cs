/*
 * Parameter table asset: key and value pairs, both kept as text.
 */
using UnityEngine;

//参数表
[System.Serializable]
public class ParamsTplItem
{
	public string key;
	public string value;
}

public class ParamsTpl : ScriptableObject
{
	public ParamsTplItem[] tpls;
}
