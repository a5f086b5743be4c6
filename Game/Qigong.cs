/*
 * Charge-and-release projectile attack. Attack pauses the targets, plays the prepare animation and
 * counts charge time in 0.1 s steps until Execute is called, forceQuit is set, the charge exceeds
 * maxJuqiTime, the hero dies or no target is alive. It then schedules _Shoot after fxDelay and
 * waits on the attack animation. _Shoot ends the hand FX held by _PlayAttackFX, and _OnFX fires
 * one Liner per living target, spaced by applyInterval.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

/// <summary>
/// Charged attack: charges up to maxJuqiTime (in hundredths of a second) or until Execute/forceQuit,
/// then fires one projectile per target.
/// </summary>
public class Qigong : HeroAction
{
	/// <summary>
	/// Layout integers are hundredths of a second: 50 gives 0.5 s. maxJuqiTime stays in hundredths
	/// and is compared with _passedTime * 100.
	/// </summary>
	protected float _applyInterval{get{return layout.GetInt("applyInterval") * 0.01f;}}
	public HeroAnimation mPrepareAniamtion{get{return (HeroAnimation)layout.GetEnum("mPrepareAniamtion");}}

	private int _attackFXID = -1;

	private float _fxDelay{get{return layout.GetInt("fxDelay") * 0.01f;}}
	private float _flySpeed{get{return layout.GetInt("flySpeed") * 0.01f;}}
	public int maxJuqiTime{get{return layout.GetInt("maxJuqiTime");}}
	public string projectile{get{return layout.GetString("projectile");}}

	private float _distance{get{return layout.GetInt("distance") * 0.01f;}}
	private float _hitDelay{get{return layout.GetInt("hitDelay") * 0.01f;}}

	private float _passedTime = 0;
	private bool _canExecute = false;
	public bool canExecute{get{return _canExecute;}}

	private void _Shoot(List<Hero> targets)
	{
		// -1 marks no held FX; resetting it keeps a second _Shoot from pushing FFXDie again.
		if(_attackFXID>0)
		{
			MatchManager.instance.PushFrameData(new FFXDie(_attackFXID));
			_attackFXID = -1;
		}
		StartCoroutine(_OnFX(targets));
	}

	private IEnumerator _OnFX(List<Hero> targets)
	{
		foreach(Hero tTarget in targets){
			Hero target =ConfirmTarget(tTarget);
			if(target == null)break;
			if(target.state != HeroState.Die){
				MatchObject mo = _BuildMFX(projectile);
				MatchManager.instance.AddMatchObject(mo);
				mo.position = mHero.matchObject.position;
				var liner = mo.AddComponent<Liner>();
				liner.Init(this);
				if(_distance>0)
				{
					int direction=1;
					if(!mHero.isFacingRight)
					{
						direction=-1;
					}
					Vector3 targetPos = mHero.position;
					targetPos.x += direction*_distance;
					// Scale = clamp(_passedTime*100, 100, maxJuqiTime) * 100 / maxJuqiTime: with
					// maxJuqiTime 300, 1.5 s gives 50, 0.5 s is raised to 100 and gives 33, and
					// full charge gives 100. With distance above 0 the projectile aims at a point
					// that far ahead of the hero in its facing direction.
					liner.MoveTo(target, targetPos, _flySpeed, (int)(Mathf.Clamp(_passedTime*100,100, maxJuqiTime)*100/maxJuqiTime));
				}else
				liner.MoveTo(target, true, _flySpeed, (int)(Mathf.Clamp(_passedTime*100,100, maxJuqiTime)*100/maxJuqiTime));
				yield return StartCoroutine(this.WaitForSuperAction(_applyInterval, true));
				if(forceQuit)break;
			}
		}
	}

	protected override IEnumerator Attack(List<Hero> targets)
	{
		_canExecute = false;
		_passedTime = 0;
		_SuperActionPause(targets);
		mHero.SetAnimation(mPrepareAniamtion, false);
		while(!_canExecute
		      && mHero.state != HeroState.Die 
		      && targets.Exists(h=>h.state != HeroState.Die)){
			yield return StartCoroutine(this.WaitForSuperAction(0.1f, false));
			_passedTime += 0.1f;
			// With maxJuqiTime 155 the loop ends after the 16th tick, at about 1.6 s.
			if(_passedTime * 100 > maxJuqiTime
			   || forceQuit){
				_canExecute = true;
			}
		}

		if(mHero.state != HeroState.Die && _canExecute){
			StartCoroutine(this.WaitForSuperAction(_fxDelay, _Shoot, targets, true));
			yield return StartCoroutine(this.WaitForSuperAction(mHero.SetAnimation(mHeroAnimation, false), true));
			if(forceQuit){
				_Shoot(targets);
			}
		}else if(mHero.isMyHeroAlive && mHero.isOppHeroAlive){
			_Shoot(targets);
		}
	}

	protected override IEnumerator _PlayAttackFX(List<Hero> targets)
	{
		yield return StartCoroutine(this.WaitForSuperAction(_attackFXDelay, true));
		if(!forceQuit)
		{
			_attackFXID = mHero.AddHeroFX(attackFX, EffectPos.mHand, null,true);
		}
	}

	public void Execute(){
		_canExecute = true;
	}
}
