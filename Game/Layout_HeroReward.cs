/*
 * The view of a hero's reward row: portrait, grade, level and exp bar.
 */
using UnityEngine;

public class Layout_HeroReward : MonoBehaviour
{
	public UISprite imgPhoto, imgGrade;
	public UILabel txtLv, txtExp, txtLvup, labelExpFull, txtGradeLevel;
	public UISlider barExp;
	public int MAX_LEVEL;
}
