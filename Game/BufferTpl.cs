/*
 * Buffer rows, each a name and a parameter string, in an asset.
 */
using UnityEngine;

[System.Serializable]
public class BufferTplItem
{
	public string name;	//buffer名称
	public string param;	//参数
}

public class BufferTpl : ScriptableObject 
{
	public BufferTplItem[] tpls;	//buffer列表
}
