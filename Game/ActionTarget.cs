using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Whom the hero's action may hit: living enemies whose target effects allow the hero, nearest first.
/// </summary>
public class ActionTarget
{
	private Hero _hero;
	private int _count;

	public ActionTarget(Hero hero, int count)
	{
		_hero = hero;
		_count = count;
	}

	public bool IsLegalTarget(Hero target)
	{
		return target.teamID != _hero.teamID && target.state != HeroState.Die
			&& target.GetComponents<TargetEffect>().TrueForAll(e => !e.isAliving || e.IsLegalAttacker(_hero));
	}

	public List<Hero> GetTargets()
	{
		List<Hero> targets = Hero.allHeros.FindAll(IsLegalTarget);
		targets.Sort((a, b) => Mathf.Abs(a.position.x - _hero.position.x).CompareTo(Mathf.Abs(b.position.x - _hero.position.x)));
		return targets.GetRange(0, Mathf.Min(_count, targets.Count));
	}
}
