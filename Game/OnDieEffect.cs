/*
 * Base for death-triggered effects that stay attached through death and order end, because both
 * removal flags are cleared.
 */
using UnityEngine;
using System.Collections;

public abstract class OnDieEffect : HeroEffect
{
    public abstract IEnumerator OnDieAction();

    protected override void _Start()
    {
        base._Start();
        _isDestroyWhenHeroDie = false;
        _isDestroyWhenOrderOver = false;
    }

}
