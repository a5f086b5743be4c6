using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Timers of the battle components: a wait in match time run on the owner, then the callback.
/// </summary>
public static class WaitForSuperAction
{
	public static Coroutine Do(MatchBehavior owner, float seconds, Action callback = null)
	{
		return owner.StartCoroutine(_Do(seconds, callback));
	}

	private static IEnumerator _Do(float seconds, Action callback)
	{
		yield return new WaitForSeconds(seconds);
		if (callback != null)
		{
			callback();
		}
	}
}
