/*
 * A Unity asset holding VIP table rows, which declare no fields.
 */
using UnityEngine;

//VIP表
[System.Serializable]
public class VipTplItem
{
}

public class VipTpl : ScriptableObject
{
	public VipTplItem[] tpls;
}
