/*
 * Knock-back attack: after fxDelay each distinct target gets the fx and a Repel component that
 * moves it by distance over moveTime and holds it for waitTime, with ApplyEffect run once the rise
 * ends and targets handled applyInterval apart.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class RepelAction : HeroAction
{
	protected float _applyInterval{get{return layout.GetInt("applyInterval") * 0.01f;}}
	private float _fxDelay{get{return layout.GetInt("fxDelay") * 0.01f;}}
	public string fx{get{return layout.GetString("fx");}}
	public Vector3 distance{get{return layout.GetVector3("distance");}}	//击飞距离
	//扶大的上升时间
	private float _moveTime{get{return layout.GetInt("moveTime") * 0.01f;}}		
	//扶大的悬停时间
	private float _waitTime{get{return layout.GetInt("waitTime") * 0.01f;}}


	protected override IEnumerator Attack(List<Hero> targets)
	{
		StartCoroutine(this.WaitForSuperAction(_fxDelay, _OnFX, targets, true));
		_SuperActionPause(targets);
		yield return StartCoroutine(this.WaitForSuperAction(mHero.SetAnimation(mHeroAnimation, false), true));
	}

	private void _OnFX(List<Hero> targets)
	{
		// Duplicate targets are dropped and logged as an error, so each hero is repelled once.
		List<Hero> targetsTemp = new List<Hero>();

		foreach(var item in targets){
			if(!targetsTemp.Contains(item)){
				targetsTemp.Add(item);
			}
		}

		if(targets.Count != targetsTemp.Count)
			Debug.LogError("错误：AssaultTarget不能对同一英雄多重施法");
		StartCoroutine(_ApplyFX(targetsTemp));
	}

	private IEnumerator _ApplyFX(List<Hero> targets)
	{
		Repel effect;
		foreach(Hero tTarget in targets)
		{
			Hero target =ConfirmTarget(tTarget);
			if(target == null)break;
			target.AddHeroFX(fx, EffectPos.mHand,null, true);
			Vector3 moveDistance = distance;
			// distance is negated for isMine targets, pushing the two sides in opposite
			// directions.
			if(target.isMine)
			{
				moveDistance = -distance;
			}
			effect = target.matchObject.AddComponent<Repel>();
			effect.Init(this);
			effect.Do(target.matchObject.position + moveDistance,_moveTime,_waitTime);
			StartCoroutine(this.WaitForSuperAction(_moveTime, ApplyEffect, target, false));
			yield return StartCoroutine(this.WaitForSuperAction(_applyInterval, true));
			if(forceQuit)break;
		}
	}
}
