/*
 * A table asset of language rows; their ids are the Language enum's values.
 */
using UnityEngine;

//语言表
[System.Serializable]
public class LanguageTplItem
{
	public int id;
}

public class LanguageTpl : ScriptableObject
{
	public LanguageTplItem[] tpls;
}
