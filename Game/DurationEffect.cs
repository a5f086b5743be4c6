/*
 * Base for ticking effects. On start it shows fx, calls _DoEffect immediately, and calls it again
 * after each interval wait until the summed intervals reach time; then it removes itself.
 */
using UnityEngine;
using System.Collections;

public abstract class DurationEffect : HeroEffect
{
    public Hero actor;
    public float time = 1;
    public float interval = .2f;
    public string fx;

    protected override void _Start()
    {
        base._Start();
        AddPersistentFX(fx, actor);
        StartCoroutine(_OnDurationEffect());
    }

    IEnumerator _OnDurationEffect()
    {
        float elapsed = 0;
        while (elapsed < time)
        {
            Occur();
            _DoEffect();
            // elapsed counts intervals, not real time, so time 1 and interval 0.2 give about five
            // ticks, with float rounding setting the exact count.
            elapsed += interval;
            yield return WaitForSuperAction.Do(this, interval);
        }
        Destroy(this);
    }

    protected abstract void _DoEffect();
}
