/*
 * A damage tick that lowers a living hero's health by damage directly, with no armor call.
 */
using UnityEngine;

public class OnFrozen : DurationEffect
{
    public int damage = 10;

    protected override void _DoEffect()
    {
        if(mHero.state != HeroState.Die)
        mHero.health -= damage;
    }
}
