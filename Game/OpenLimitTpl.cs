using UnityEngine;

//功能开放表
[System.Serializable]
public class OpenLimitTplItem
{
	public string id;
	public int openlevel;
	/// <summary>
	/// The value of LimitType the level is of.
	/// </summary>
	public int type;
	public int canShowFunctionOpen;
	public string des;
	public string icon;
}

public class OpenLimitTpl : ScriptableObject
{
	public OpenLimitTplItem[] tpls;
}
