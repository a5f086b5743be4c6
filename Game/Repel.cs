using System.Collections;
using UnityEngine;

/// <summary>
/// Lifts its object to a point over moveTime (at the attacker's pace), holds it waitTime, then
/// drops it back to the height it came from.
/// </summary>
public class Repel : MatchBehavior
{
	private HeroAction _action;

	public void Init(HeroAction action)
	{
		_action = action;
	}

	public void Do(Vector3 to, float moveTime, float waitTime)
	{
		StartCoroutine(_Do(to, moveTime, waitTime));
	}

	private IEnumerator _Do(Vector3 to, float moveTime, float waitTime)
	{
		Vector3 from = GetComponent<MatchObject>().position;
		yield return _Move(from, to, moveTime);
		yield return new WaitForSeconds(waitTime);
		yield return _Move(to, new Vector3(to.x, from.y, to.z), moveTime);
		Destroy(this);
	}

	private IEnumerator _Move(Vector3 from, Vector3 to, float moveTime)
	{
		for (float time = 0; time < moveTime; )
		{
			yield return null;
			time += MatchManager.instance.deltaTime * _action.mHero.animationTimeScale;
			GetComponent<MatchObject>().position = Vector3.Lerp(from, to, time / moveTime);
		}
		GetComponent<MatchObject>().position = to;
	}
}
