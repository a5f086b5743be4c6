/*
 * A ScriptableObject asset holding the table's rows in tpls; the row class declares no fields.
 */
using UnityEngine;

//翻牌表
[System.Serializable]
public class FlashCardTplItem
{
}

public class FlashCardTpl : ScriptableObject
{
	public FlashCardTplItem[] tpls;
}
