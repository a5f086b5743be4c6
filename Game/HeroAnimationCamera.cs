using UnityEngine;

/// <summary>
/// Films a hero's model for a window: heroCamera renders it to its target texture.
/// </summary>
public class HeroAnimationCamera : MonoBehaviour
{
	public Camera heroCamera;
	/// <summary>
	/// The hero's template and the animation it plays.
	/// </summary>
	public int tplID;
	public HeroAnimation animation;

	public void CreateAnimationHero(int tplID)
	{
		this.tplID = tplID;
		animation = HeroAnimation.idle;
	}

	/// <summary>
	/// Plays one of the hero's animations at random and gives its length in seconds.
	/// </summary>
	public float PlayRandAnimation()
	{
		animation = (HeroAnimation)Random.Range(0, 4);
		return HeroManager.instance.GetAllHeroByPetid(tplID).dynamicData.animationLength;
	}
}
