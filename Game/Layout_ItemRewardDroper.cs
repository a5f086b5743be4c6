/*
 * The view settings of dropped rewards: drop and pickup times, the gap between pickers, the stay
 * offset, right-side spacing and icon sprites.
 */
using UnityEngine;

public class Layout_ItemRewardDroper : MonoBehaviour
{
	public float intervalBetweenPicker;
	public float dropTime;
	public float pickupTime;
	public Vector3 stayOffset;
	public int paddingRight;
	public int marginRight;
	public UISprite rewardIcon;
	public UISprite imgRewaedGoodsIcon;
	public UISprite imgRewardGoodsBg;
	public UISprite imgRewardPart;
	public GameObject textureLightObj;
	public int dropCount;
}
