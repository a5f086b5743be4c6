using UnityEngine;
using System.Collections;

public class OnPreDieDoAction : OnPreDieEffect
{
    public HeroAction action;
    public override IEnumerator OnPreDieAction()
    {
		// A missing action is only logged; the next line still calls it.
		if (action == null)
		{
			Debug.LogError("OnPreDieDoAction 未设置执行动作");
		}
        yield return StartCoroutine(action.CoroutineDo());
    }
}
