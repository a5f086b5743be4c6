/*
 * A Unity asset holding tip rows, each a pair of text keys.
 */
using UnityEngine;

//提示表
[System.Serializable]
public class TipsTplItem
{
	public string senderKey, contentKey;
}

public class TipsTpl : ScriptableObject
{
	public TipsTplItem[] tpls;
}
