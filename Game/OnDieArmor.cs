using UnityEngine;

/// <summary>
/// Acts only on a lethal hit. Health is set to 1 first, and the changed delta is then passed to the
/// normal shield logic.
/// </summary>
public class OnDieArmor : NormalArmor
{
    public override int Change(int deltaHealth, Hero attacker = null, bool isMagic = false)
    {
        if (deltaHealth < 0 && -deltaHealth > mHero.health)
        {

            // overDamage is 1 minus health. For example, with health 10 and a delta of -50:
            // overDamage is -9, the delta becomes -41, and health becomes 1. The float text shows
            // the -9 taken from health; the armor's result is shown by the caller.
            int overDamage = 1 - mHero.health;
            deltaHealth -= overDamage;
            mHero.health = 1;

            MatchManager.instance.PushFrameData(new FFloatText(mHero, FloatTextType.Damage, overDamage));
            return base.Change(deltaHealth, attacker, isMagic);
        }
        return deltaHealth;

    }

    public override bool IsSameWith(NormalArmor armor)
    {
        // Only another OnDieArmor on the same actor counts as the same armor.
        return (armor is OnDieArmor) && base.IsSameWith(armor);
    }
}
