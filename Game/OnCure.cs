/*
 * A healing tick that adds cure to a living hero's health and shows the heal.
 */
using UnityEngine;

public class OnCure : DurationEffect
{
    public int cure = 10;
	
    protected override void _DoEffect()
    {
       if(mHero.state != HeroState.Die)
       {
        mHero.health += cure;
	      mHero.ShowAddHealth(cure);
       }
    }
}
