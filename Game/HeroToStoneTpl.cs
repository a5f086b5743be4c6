/*
 * A table asset whose rows pair a hero star count with a stone count.
 */
using UnityEngine;

//英雄转魂石表
[System.Serializable]
public class HeroToStone
{
	public int star;
	public int stone;
}

public class HeroToStoneTpl : ScriptableObject
{
	public HeroToStone[] tpls;
}
