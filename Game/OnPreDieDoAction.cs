/*
 * Runs the assigned hero action as this effect's pre-die coroutine and waits until that action
 * finishes.
 */
using UnityEngine;
using System.Collections;

public class OnPreDieDoAction : OnPreDieEffect
{
    public HeroAction action;
    public override IEnumerator OnPreDieAction()
    {
		if (action == null)
		{
			Debug.LogError("OnPreDieDoAction 未设置执行动作");
			yield break;
		}
        // Yielding the started coroutine makes the caller wait until the action's coroutine ends.
        yield return StartCoroutine(action.CoroutineDo());
    }
}
