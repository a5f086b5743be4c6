/*
 * Maps each color type to a byte array of color values.
 */
using UnityEngine;

//装备颜色和颜色值表
//由策划维护
[System.Serializable]
public class EquipColor
{
	public byte colorType;			//颜色类型
	public byte[] color;			//颜色值
}

public class ColorTpl : ScriptableObject
{
	public EquipColor[] tpls;
}
