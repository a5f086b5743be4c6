using UnityEngine;

/// <summary>
/// Damage over time that goes through the hero's armor as magic damage from the actor, and that
/// tints the hero while it lasts.
/// </summary>
public class OnFire : DurationEffect
{
    public Color color;
    public int damage = 10;

    protected override void _Start()
    {
        base._Start();
        // White means no tint, so the colour is neither set nor reset.
        if (color != Color.white) mHero.SetAnimationColor(color);
    }
    protected override void _Destroy()
    {
		
        _isAliving = false;
        if (color != Color.white) mHero.ResetAnimationColor();
        base._Destroy();
    }
    protected override void _DoEffect()
    {
        if(mHero.state != HeroState.Die)
        {
            // Armors may write health themselves (leech, on-die), so it is read after them.
            int delta = mHero.Armor(damage,actor,true);
            mHero.health += delta;
        }
    }
}
