/*
 * A Unity asset holding VIP rows, each a level and its introduction text.
 */
using UnityEngine;

//VIP说明表
[System.Serializable]
public class VIPIntroduction
{
	public int Vip_Level;
	public string Vip_Introduction;
}

public class VIPIntroductionTpl : ScriptableObject
{
	public VIPIntroduction[] tpls;
}
