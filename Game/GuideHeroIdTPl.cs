/*
 * A ScriptableObject table whose rows each hold a single integer id.
 */
using UnityEngine;

//引导英雄表
[System.Serializable]
public class GuideHeroIdTPlItem
{
	public int id;
}

public class GuideHeroIdTPl : ScriptableObject
{
	public GuideHeroIdTPlItem[] tpls;
}
