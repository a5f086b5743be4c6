/*
 * A match unit whose timing and death are driven from its own fields. Update advances _regenTime
 * while the hero may act and starts _Act, which runs the HeroAction component's CoroutineDo inside
 * a Cast state. The health setter caps the value and, at zero or below, starts _Die once, with
 * _isDying guarding the pre-die phase. State changes made through SetState pass through every
 * StateEffect, but _Die assigns Die directly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PureMVC.Patterns;
using UnityEngine;

/// <summary>
/// A unit of the match. Its effects and its action are components on its object. Health at 0 or
/// below kills it: pre-die effects first, then the die event, then the on-die effects. While it
/// may act (Alive, Regen, Motion; no CannotAction, no Silenced for a silenceable action), its
/// action starts every interval.
/// </summary>
[RequireComponent(typeof(MatchObject))]
public class Hero : MatchBehavior
{
	/// <summary>
	/// This static list is shared by every hero. The alive checks scan it, and its count at
	/// construction seeds each hero's random.
	/// </summary>
	public static List<Hero> allHeros = new List<Hero>();
	public event Action die;

	public HeroDynamicData dynamicData;
	public int teamID;
	public HeroState state;
	public int energy;
	public int attackSpeed;
	public bool canMove;
	public bool canUp;
	public HeroAnimation animation;
	public string skeleton;
	public Color color = Color.white;
	public bool isAnimationActive = true;
	public bool isTurned;

	private int _health;
	private bool _isDying;
	private float _regenTime;
	/// <summary>
	/// Heroes built in the same order get the same random sequences. For example, a hero built
	/// while two are listed gets seed 2.
	/// </summary>
	private System.Random _random = new System.Random(allHeros.Count);

	public int health
	{
		get { return _health; }
		set
		{
			// The value is capped at dynamicData.health but has no floor. For example, with a cap
			// of 100, setting 130 gives 100 and setting -20 stays -20.
			_health = Mathf.Min(value, dynamicData.health);
			// _isDying stops a second death from starting while the pre-die effects are still
			// running.
			if (_health <= 0 && state != HeroState.Die && !_isDying)
			{
				StartCoroutine(_Die());
			}
		}
	}

	public MatchObject matchObject
	{
		get { return GetComponent<MatchObject>(); }
	}

	public Vector3 position
	{
		get { return matchObject.position; }
	}

	public HeroAction mAction
	{
		get { return GetComponent<HeroAction>(); }
	}

	public DotaProxy dotaProxy
	{
		get { return Facade.Instance.RetrieveProxy(DotaProxy.NAME) as DotaProxy; }
	}

	public bool isMine
	{
		get { return teamID == 0; }
	}

	public bool isRealMine
	{
		get { return isMine; }
	}

	public bool isFacingRight
	{
		get { return isMine; }
	}

	public bool isMyHeroAlive
	{
		get { return allHeros.Exists(h => h.teamID == teamID && h.state != HeroState.Die); }
	}

	public bool isOppHeroAlive
	{
		get { return allHeros.Exists(h => h.teamID != teamID && h.state != HeroState.Die); }
	}

	public float animationTimeScale
	{
		// For example, an attackSpeed of 50 gives 1.5, which speeds up both the action timer and
		// the animation lengths.
		get { return 1 + attackSpeed * 0.01f; }
	}

	public int randomIndex
	{
		get { return _random.Next(); }
	}

	public int FixRandom(int min, int max)
	{
		return _random.Next(min, max);
	}

	public T AddEffect<T>() where T : HeroEffect
	{
		return gameObject.AddComponent<T>();
	}

	/// <summary>
	/// Shows fx; the id is the index of its frame.
	/// </summary>
	public int AddHeroFX(string fx, EffectPos pos, Hero actor = null, bool isOrderFX = false)
	{
		return MatchManager.instance.PushFrameData(new FFX(this, fx, pos, isOrderFX));
	}

	/// <summary>
	/// Runs damage through every defend effect in turn and gives the health delta.
	/// </summary>
	public int Armor(int damage, Hero attacker, bool isMagic)
	{
		// Damage starts as a negative delta, and each live DefendEffect reshapes it in component
		// order. For example, 30 damage enters as -30.
		int delta = -damage;
		foreach (DefendEffect effect in GetComponents<DefendEffect>())
		{
			if (effect.isAliving)
			{
				delta = effect.Change(delta, attacker, isMagic);
			}
		}
		return delta;
	}

	public void ShowAddHealth(int amount)
	{
		MatchManager.instance.PushFrameData(new FFloatText(this, FloatTextType.Heal, amount));
	}

	public float SetAnimation(HeroAnimation anim, bool loop = true)
	{
		animation = anim;
		// For example, a length of 1.2 with an attackSpeed of 20 returns 1.2 / 1.2 = 1.0 seconds.
		return dynamicData.animationLength / animationTimeScale;
	}

	public void SetAnimationColor(Color color)
	{
		this.color = color;
	}

	public void ResetAnimationColor()
	{
		color = Color.white;
	}

	public void SetAnimationSkeleton(string skeleton, Hero actor)
	{
		this.skeleton = skeleton;
	}

	public void ResetAnimationSkeleton()
	{
		skeleton = null;
		SetAnimation(HeroAnimation.idle);
	}

	public void TurnFace(bool turn)
	{
		// XOR toggles the facing: true flips it, and false leaves it as it is.
		isTurned ^= turn;
	}

	public void SetAnimationActive(bool active)
	{
		isAnimationActive = active;
	}

	public void SetHealth(int health)
	{
		// Unlike the health setter, this skips both the cap and the death check.
		_health = health;
	}

	/// <summary>
	/// The hero's own state changes pass through every state effect.
	/// </summary>
	public void SetState(HeroState state)
	{
		foreach (StateEffect effect in GetComponents<StateEffect>())
		{
			// Each StateEffect may replace the state, and only the last result is stored.
			state = effect.Change(state);
		}
		this.state = state;
	}

	public void SummonDie()
	{
		if (state != HeroState.Die)
		{
			// Going through the setter runs the full death sequence.
			health = 0;
		}
	}

	void Update()
	{
		HeroAction action = mAction;
		// Cast is not among the allowed states, so the timer stands still while an action runs.
		if (MatchManager.instance.match.winner < 0 && action != null && (state == HeroState.Alive || state == HeroState.Regen || state == HeroState.Motion)
			&& GetComponent<CannotAction>() == null && !(action.canBeSilenced && GetComponent<Silenced>() != null))
		{
			// For example, an interval of 2 with an attackSpeed of 100 fires after 1 second of
			// match time.
			_regenTime += MatchManager.instance.deltaTime * animationTimeScale;
			if (_regenTime >= action.interval)
			{
				// The timer resets to zero rather than subtracting, so any overshoot past the
				// interval is dropped.
				_regenTime = 0;
				StartCoroutine(_Act(action));
			}
		}
	}

	private IEnumerator _Act(HeroAction action)
	{
		SetState(HeroState.Cast);
		// A StateEffect can veto Cast, which skips the action. Afterwards the hero returns to
		// Regen only if its state is still Cast, so a state set during the action is kept.
		if (state == HeroState.Cast)
		{
			yield return StartCoroutine(action.CoroutineDo());
			if (state == HeroState.Cast)
			{
				SetState(HeroState.Regen);
			}
		}
	}

	private IEnumerator _Die()
	{
		_isDying = true;
		foreach (OnPreDieEffect effect in GetComponents<OnPreDieEffect>())
		{
			yield return StartCoroutine(effect.OnPreDieAction());
		}
		_isDying = false;
		// This direct assignment bypasses the StateEffects, so nothing can block death here.
		state = HeroState.Die;
		SetAnimation(HeroAnimation.die, false);
		if (die != null)
		{
			die();
		}
		foreach (OnDieEffect effect in GetComponents<OnDieEffect>())
		{
			OnDieResurrect resurrect = effect as OnDieResurrect;
			// An OnDieResurrect starts only if AdjustResurrect returns true, while every other
			// on-die effect always starts. None of them are awaited.
			if (resurrect == null || resurrect.AdjustResurrect())
			{
				StartCoroutine(effect.OnDieAction());
			}
		}
	}
}
