/// <summary>
/// Where on the hero a visual is shown; layouts give it as an int.
/// </summary>
public enum EffectPos
{
	Ground,
	mHand,
	mParent
}
