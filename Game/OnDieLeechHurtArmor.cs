/*
 * A leech shield that first holds a lethal hit at 1 health. The health above 1 is taken and shown,
 * and the rest of the damage goes to the leech pool. With health 5 and a delta of -20, -4 is shown
 * and -16 passes on. Merging is limited to the same type.
 */
using UnityEngine;

public class OnDieLeechHurtArmor : LeechHurtArmor
{
    public override int Change(int deltaHealth, Hero attacker = null, bool isMagic = false)
    {
        if (deltaHealth < 0 && -deltaHealth > mHero.health)
        {
            int overDamage = 1 - mHero.health;
            deltaHealth -= overDamage;
            mHero.health = 1;
            MatchManager.instance.PushFrameData(new FFloatText(mHero, FloatTextType.Damage, overDamage));
            return base.Change(deltaHealth, attacker, isMagic);
        }
        return deltaHealth;
    }

    public override bool IsSameWith(LeechHurtArmor armor)
    {
        return (armor is OnDieLeechHurtArmor) && base.IsSameWith(armor);
    }
}
