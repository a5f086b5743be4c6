/*
 * A chance-based revival. AdjustResurrect rolls once and removes the effect on failure.
 * OnDieAction waits delay hundredths of a second, shows fx, restores health, and waits for the
 * spawn animation. It then marks the hero alive and removes itself.
 */
using UnityEngine;
using System.Collections;

public class OnDieResurrect : OnDieEffect
{
    public int health;
    public int delay = 200;
    public int probability;
    private HeroAnimation _onDieSpawnAnimation;
    public string fx;

    public HeroAnimation onDieSpawnAnimation
    {
        set { _onDieSpawnAnimation = value; }
    }
    public bool AdjustResurrect()
    {
        // probability is compared with a FixRandom(0, 10000) roll, so a value of 2500 succeeds
        // when the roll is below 2500.
        if (mHero.FixRandom(0, 10000) < probability)
        {
            return true;
        }
        Destroy(this);
        return false;
    }

    public override IEnumerator OnDieAction()
    {
        yield return StartCoroutine(_Resurrect());
    }

    IEnumerator _Resurrect()
    {
            yield return WaitForSuperAction.Do(this, delay * 0.01f);


        mHero.AddHeroFX(fx, fxPos);
        mHero.SetHealth(health);
        yield return WaitForSuperAction.Do(this, mHero.SetAnimation(_onDieSpawnAnimation, false));
        mHero.SetState(HeroState.Alive);

        Destroy(this);
    }
}
