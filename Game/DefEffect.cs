/*
 * Timed state effects that sit as components on a hero's object and restrict its state. Each
 * concrete effect, on start, destroys other components of its own type that carry the same actor,
 * so a repeat cast by one caster replaces the old effect while effects from different casters
 * coexist. It then runs a Wake coroutine that waits its duration through WaitForSuperAction and
 * destroys itself. StateEffect supplies the actor, the Change hook that maps a proposed HeroState
 * to an allowed one, and optional removal on the actor's death or when the order ends.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class Polymorphed : StateEffect 
{
	public string fx;
	public float lifeTime;
	private bool isActive = true;
	public string polymorphedAnimation;

	protected override void _Start()
	{
		base._Start();
		var effects=this.GetComponents<Polymorphed>();
		foreach(var e in effects)
		{
			if(e != this && e.actor == this.actor)
			{
				MatchBehavior.Destroy(e);
			}
		}

		StartCoroutine(Wake());
		// Change runs while isActive is still true, so the hero is forced to Idle before the new
		// skeleton is set and the current action is force-quit.
		mHero.state = Change(HeroState.Idle);
		mHero.SetAnimationSkeleton(polymorphedAnimation, actor);
		if(mHero.isFacingRight) mHero.TurnFace(true);
		if(mHero.mAction != null) mHero.mAction.forceQuit = true;
	}

	private IEnumerator Wake()
	{
		yield return WaitForSuperAction.Do(this, lifeTime);
		if(mHero.isFacingRight) mHero.TurnFace(true);
		// Cleared before Destroy so any Change call made during teardown passes the state through
		// unchanged.
		isActive = false;
		Destroy(this);
	}

	public override HeroState Change (HeroState state)
	{
		if(!isActive) return state;
		if(state == HeroState.Cast || state == HeroState.Regen 
			|| state == HeroState.Motion)
			return HeroState.Idle;
		return state;
	}

	protected override void _Destroy()
	{
		_isAliving = false;

		var effects=this.GetComponents<Polymorphed>();

		// Only when no other Polymorphed remains, from any actor, does a living hero go to Regen;
		// the skeleton is reset either way.
		if(!effects.Exists(s=>s != this))
		{
			if(mHero.state != HeroState.Die) mHero.state = HeroState.Regen;
		}
		mHero.ResetAnimationSkeleton();
		// After the skeleton reset, a dead hero has its die animation applied again on the
		// restored skeleton.
		if(mHero.state == HeroState.Die) mHero.SetAnimation(HeroAnimation.die, false);
		base._Destroy();
	}
}

public class Senescence : StateEffect 
{
	public string fx;
	public float magicDamageRate = 2;
	public float lifeTime = 2;
	public Color color;
	private ActionByDamageType _adt;

	protected override void _Start()
	{
		base._Start();
		var effects=this.GetComponents<Senescence>();
		foreach(var e in effects)
		{
			if(e != this && e.actor == this.actor)
			{
				MatchBehavior.Destroy(e);
			}
		}
		// Physical immunity and a rate on magic damage (default 2) are added with this effect's
		// lifeTime, so they expire on their own timers; _adt gets no lifeTime and is kept so
		// _Destroy can remove it.
		var ia=mHero.AddEffect<ImunityArmor>();
		ia.lifeTime = lifeTime;
		ia.isMagic = false;
		ia.isPhy = true;
		ia.actor = this.actor;
		_adt=mHero.AddEffect<ActionByDamageType>();
		_adt.isMagicLegal=true;
		_adt.isPhyLegal=false;
		var ra=mHero.AddEffect<RateArmor>();
		ra.rate = magicDamageRate;
		ra.lifeTime = lifeTime;
		ra.fxPos = fxPos;
		ra.actor = mHero;
		ra.influentMagic=true;
		ra.influentPhy=false;
		// White means no tint; _Destroy checks the same condition before resetting the colour.
		if(color!=Color.white) mHero.SetAnimationColor(color);
		AddPersistentFX(fx, this.actor);
		StartCoroutine(Wake());
	}

	private IEnumerator Wake()
	{
		yield return WaitForSuperAction.Do(this, lifeTime);
		Destroy(this);
	}

	public override HeroState Change (HeroState state)
	{
		return state;
	}

	protected override void _Destroy()
	{
		_isAliving = false;
		if(color!=Color.white) mHero.ResetAnimationColor();
		if(_adt!=null)MatchBehavior.Destroy(_adt);
		base._Destroy();
	}
}

[RequireComponent(typeof(Hero))]
public class Silenced : StateEffect 
{
	public float lifeTime = 2;
	public string fx;

	protected override void _Start()
	{
		base._Start();
		var effects=this.GetComponents<Silenced>();
		foreach(var e in effects)
		{
			if(e != this && e.actor == this.actor)
			{
				MatchBehavior.Destroy(e);
			}
		}
		AddPersistentFX(fx, this.actor);
		StartCoroutine(Wake());
		mHero.state = Change(mHero.state);
		// Only actions marked canBeSilenced are interrupted; Wake later clears forceQuit on
		// whichever silenceable action the hero is running at that time.
		if(mHero.mAction != null && mHero.mAction.canBeSilenced) mHero.mAction.forceQuit = true;
	}

	private IEnumerator Wake()
	{
		yield return WaitForSuperAction.Do(this, lifeTime);
		if(mHero.mAction != null && mHero.mAction.canBeSilenced) mHero.mAction.forceQuit = false;
		Destroy(this);
	}

	public override HeroState Change (HeroState state)
	{
		return state;
	}
}

public abstract class StateEffect : HeroEffect
{
	public bool destroyOnActorDie = false;
	public abstract HeroState Change(HeroState state);
	public Hero actor;
	public bool destroyOnOrderOver = true;

	protected override void _Start()
	{
		base._Start();
		// destroyOnOrderOver is copied into the base flag at start, so changing it afterwards has
		// no effect.
		_isDestroyWhenOrderOver = destroyOnOrderOver;
		// The die subscription and its removal in _Destroy both read destroyOnActorDie, so it must
		// not change between start and destroy, and actor must be set when it is true.
		if(destroyOnActorDie){
			actor.die += actor_die;
		}
	}

	private void actor_die ()
	{
		MatchBehavior.Destroy(this);
	}

	protected override void _Destroy()
	{
		if(destroyOnActorDie){
			actor.die -= actor_die;
		}
		base._Destroy();
	}
}

[RequireComponent(typeof(Hero))]
public class Stunned : StateEffect 
{
	public float time = 1;
	public bool hideHero = false;
	public string fx;
	private bool isActive = true;

	protected override void _Start()
	{
		base._Start();
		var effects=this.GetComponents<Stunned>();
		foreach(var e in effects)
		{
			if(e != this && e.actor == this.actor)
			{
				MatchBehavior.Destroy(e);
			}
		}
		if(hideHero) mHero.SetAnimationActive(false);
		AddPersistentFX(fx, this.actor);
		StartCoroutine(Wake());
		mHero.state = Change(HeroState.Idle);
		if(mHero.mAction != null) mHero.mAction.forceQuit = true;
	}

	protected override void _Destroy()
	{
		var effects=this.GetComponents<Stunned>();
		// Another Stunned still present keeps the hero stunned; only the last one, on a living
		// hero, returns it to Regen and shows a hidden model again.
		if(!effects.Exists(s=>s != this) && mHero.state != HeroState.Die)
		{
			mHero.state = HeroState.Regen;
			if(hideHero) mHero.SetAnimationActive(true);
		}
		base._Destroy();
	}

	private IEnumerator Wake()
	{
		yield return WaitForSuperAction.Do(this, time);
		isActive = false;
		Destroy(this);
	}

	public override HeroState Change (HeroState state)
	{
		// Same filter as Polymorphed: Cast, Regen and Motion become Idle while the stun is active.
		if(!isActive) return state;
		if(state == HeroState.Cast || state == HeroState.Regen 
		   || state == HeroState.Motion)
		   return HeroState.Idle;
		return state;
	}
}
