/// <summary>
/// Lets only attackers whose action deals an allowed kind of damage choose the hero.
/// </summary>
public class ActionByDamageType : TargetEffect
{
	public bool isMagicLegal;
	public bool isPhyLegal;

	public override bool IsLegalAttacker(Hero attacker)
	{
		return attacker.mAction.isMagic ? isMagicLegal : isPhyLegal;
	}
}
