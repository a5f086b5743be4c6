/*
 * A ScriptableObject asset holding the table's rows in tpls; the row class declares no fields.
 */
using UnityEngine;

//钻石兑换金币表
[System.Serializable]
public class CoinExchangeItem
{
}

public class CoinExchange : ScriptableObject
{
	public CoinExchangeItem[] tpls;
}
