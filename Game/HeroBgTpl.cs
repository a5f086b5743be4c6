/*
 * A ScriptableObject table asset whose tpls array holds hero background rows.
 */
using UnityEngine;

//英雄背景表
[System.Serializable]
public class HeroBgTplItem
{
}

public class HeroBgTpl : ScriptableObject
{
	public HeroBgTplItem[] tpls;
}
