/*
 * QTE table asset: each row has an id, name, gain rule and description.
 */
using UnityEngine;

//QTE表
[System.Serializable]
public class QteTplItem
{
	public int id;
	public string str_qte_name, str_gain_rule, str_desc;
}

public class QteTpl : ScriptableObject
{
	public QteTplItem[] tpls;
}
