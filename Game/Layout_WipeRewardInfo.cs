/*
 * The view of a reward item's details: name, icon, grade, description and price.
 */
using UnityEngine;

public class Layout_WipeRewardInfo : MonoBehaviour
{
	public UILabel txtItemName;
	public UISprite pngItemIcon;
	public UISprite pngItemGrade;
	public UILabel txtItemDes;
	public UILabel txtItemPrice;
	public UISprite imgPart;
}
