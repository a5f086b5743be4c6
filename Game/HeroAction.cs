using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of the actions of a hero, a component on its object configured by its layout. CoroutineDo
/// picks the targets, plays the attack fx and runs Attack, then counts it on their LimitTimes and
/// raises afterAnyAttack.
/// </summary>
public abstract class HeroAction : MatchBehavior
{
	public static event Action<Hero, List<Hero>, HeroAction> afterAnyAttack;

	public ActionLayout layout;
	public bool forceQuit { get; set; }

	public Hero mHero
	{
		get { return GetComponent<Hero>(); }
	}

	public SkillPos skillPos
	{
		get { return (SkillPos)layout.GetEnum("skillPos"); }
	}

	public bool canBeSilenced
	{
		get { return layout.GetBool("canBeSilended"); }
	}

	public bool isMagic
	{
		get { return layout.GetBool("isMagic"); }
	}

	/// <summary>
	/// Seconds between two uses.
	/// </summary>
	public float interval
	{
		get { return layout.GetInt("interval") * 0.01f; }
	}

	protected HeroAnimation mHeroAnimation
	{
		get { return (HeroAnimation)layout.GetEnum("animation"); }
	}

	protected string attackFX
	{
		get { return layout.GetString("attackFX"); }
	}

	protected float _attackFXDelay
	{
		get { return layout.GetInt("attackFXDelay") * 0.01f; }
	}

	protected string hitFX
	{
		get { return layout.GetString("hitFX"); }
	}

	protected ActionTarget actionTarget
	{
		get { return new ActionTarget(mHero, Mathf.Max(1, layout.GetInt("targetCount"))); }
	}

	protected bool isSuperAction
	{
		get { return skillPos == SkillPos.Super; }
	}

	protected bool isAnyPausing
	{
		get { return MatchManager.instance.match.pausingAction != null; }
	}

	protected bool isOppPausing
	{
		get { return isAnyPausing && MatchManager.instance.match.pausingAction.mHero.teamID != mHero.teamID; }
	}

	public IEnumerator CoroutineDo()
	{
		forceQuit = false;
		List<Hero> targets = actionTarget.GetTargets();
		if (targets.Count == 0)
		{
			yield break;
		}
		StartCoroutine(_PlayAttackFX(targets));
		yield return StartCoroutine(Attack(targets));
		foreach (Hero target in targets)
		{
			target.GetComponents<LimitTimes>().ForEach(l => l.count += l.tplID == mHero.dynamicData.tplID ? 1 : 0);
		}
		if (MatchManager.instance.match.pausingAction == this)
		{
			MatchManager.instance.match.pausingAction = null;
		}
		if (afterAnyAttack != null)
		{
			afterAnyAttack(mHero, targets, this);
		}
	}

	protected abstract IEnumerator Attack(List<Hero> targets);

	protected virtual IEnumerator _PlayAttackFX(List<Hero> targets)
	{
		yield return StartCoroutine(WaitForSuperAction(_attackFXDelay));
		if (!forceQuit)
		{
			mHero.AddHeroFX(attackFX, EffectPos.mHand, null, true);
		}
	}

	/// <summary>
	/// The target if it may still be hit, else the first that may, else null.
	/// </summary>
	protected Hero ConfirmTarget(Hero target)
	{
		if (actionTarget.IsLegalTarget(target))
		{
			return target;
		}
		List<Hero> targets = actionTarget.GetTargets();
		return targets.Count > 0 ? targets[0] : null;
	}

	protected MatchObject _BuildMFX(string prefab)
	{
		return new GameObject(prefab).AddComponent<MatchObject>();
	}

	/// <summary>
	/// A super action pauses the others until it ends.
	/// </summary>
	protected void _SuperActionPause(List<Hero> targets)
	{
		if (isSuperAction)
		{
			MatchManager.instance.match.pausingAction = this;
		}
	}

	protected void ApplyEffect(Hero target)
	{
		MatchManager.instance.match.PushEffects(this, new List<Hero> { target }, 100, mHero.randomIndex);
	}

	/// <summary>
	/// Waits seconds of the hero's time; with isPausable, time stands while another side pauses.
	/// </summary>
	protected IEnumerator WaitForSuperAction(float seconds, bool isPausable = true)
	{
		float time = 0;
		while (time < seconds)
		{
			yield return null;
			if (!isPausable || !isAnyPausing || isSuperAction && !isOppPausing)
			{
				time += MatchManager.instance.deltaTime * mHero.animationTimeScale;
			}
		}
	}

	protected IEnumerator WaitForSuperAction<T>(float seconds, Action<T> callback, T arg, bool isPausable = true)
	{
		yield return WaitForSuperAction(seconds, isPausable);
		callback(arg);
	}
}
