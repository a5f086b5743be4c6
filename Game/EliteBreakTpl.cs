/*
 * A ScriptableObject asset holding the table's rows in tpls; the row class declares no fields.
 */
using UnityEngine;

//精英突破表
[System.Serializable]
public class EliteBreakTplItem
{
}

public class EliteBreakTpl : ScriptableObject
{
	public EliteBreakTplItem[] tpls;
}
