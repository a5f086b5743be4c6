/*
 * Base for effects that supply a coroutine through OnPreDieAction.
 */
using UnityEngine;
using System.Collections;

public abstract class OnPreDieEffect : HeroEffect
{
    public abstract IEnumerator OnPreDieAction();
}
