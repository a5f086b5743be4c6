/*
 * Ends its hero after a set number of uses of one skill slot. Each attack the hero makes with
 * watchAction raises a counter, reported through the static HeroAction.afterAnyAttack event. When
 * the counter reaches maxCount, health is set to 0 and the effect removes itself. The hero's death
 * also removes it, and teardown unhooks both events.
 */
using UnityEngine;

public class ActionWatch : HeroEffect {
    public SkillPos watchAction;
    public int maxCount = 4;
    private int _executeCount;

    protected override void _Start()
    {
        base._Start();
        mHero.die += mHero_die;
        HeroAction.afterAnyAttack += HeroAction_afterAnyAttack;
    }

    void HeroAction_afterAnyAttack(Hero attacker, System.Collections.Generic.List<Hero> targets, HeroAction action)
    {
        if (attacker == mHero && action.skillPos == watchAction)
        {
            _executeCount++;

            // With the default maxCount of 4, the fourth matching attack triggers this. A maxCount
            // of 0 or less triggers on the first.
            if (_executeCount >= maxCount)
            {
                mHero.health = 0;
                Destroy(this);
            }
        }
    }

    void mHero_die()
    {
        Destroy(this);
    }

    protected override void _Destroy()
    {
        HeroAction.afterAnyAttack -= HeroAction_afterAnyAttack;
        mHero.die -= mHero_die;
        base._Destroy();
    }
}
