/// <summary>
/// Kinds of text FFloatText floats over a hero; DotaMatch.PushEffects sends Damage for every hit,
/// dodges included.
/// </summary>
public enum FloatTextType
{
	Damage,
	Special,
	Heal
}
