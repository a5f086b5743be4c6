using UnityEngine;

public class Layout_HeroPhoto : MonoBehaviour
{
	public UISprite imgFrame, imgPhoto, imgMercenary;
	public UILabel txtLevel, txtGrade;
	public Phalanx phxStar;
	/// <summary>
	/// Holding the portrait of an enemy shows its details.
	/// </summary>
	public bool canClick;
}
