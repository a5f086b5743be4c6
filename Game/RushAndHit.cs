/*
 * Four HeroAction attacks. Rush dashes the hero to its first target, places both at a fixed
 * separation and buffs attack speed. RushAndHit dashes to a fixed x coordinate and launches every
 * opposing hero it passes with a Ballistic arc. ShootBall and ShootBallExt fire one Liner
 * projectile per target after fxDelay, spaced by applyInterval, and ShootBallExt scales its last
 * shot by magnify. Each starts its work through WaitForSuperAction and calls _SuperActionPause on
 * the targets.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class Rush : HeroAction
{
	private float _fxDelay{get{return layout.GetInt("fxDelay") * 0.01f;}}
	private float _speed{get{return layout.GetInt("speed") * 0.01f;}}
	//冲刀后与目标之间的距离
	private float _separationDistance{get{return layout.GetInt("separationDistance") * 0.01f;}}
	//加速持续时间
	private float _accelerateLifeTime{get{return layout.GetInt("accelerateLifeTime") * 0.01f;}}
	public int accelerateVaule{get{return layout.GetInt("accelerateVaule");}}
	
	protected override IEnumerator Attack(List<Hero> targets)
	{
		// Only targets[0] is used, so the list must not be empty.
		StartCoroutine(this.WaitForSuperAction(_fxDelay, _OnFX, targets[0], true));
		_SuperActionPause(targets);
		yield return StartCoroutine(this.WaitForSuperAction(mHero.SetAnimation(mHeroAnimation, false), true));
	}

	private void _OnFX(Hero target)
	{
		StartCoroutine(RushToEnemy(target));
	}

	private IEnumerator RushToEnemy(Hero target)
	{
		Hero tTarget = ConfirmTarget(target);
		if(tTarget != null)
		{
			// CannotAction stays on the hero for the dash and is destroyed once both heroes are
			// placed.
			CannotAction invincible = mHero.AddEffect<CannotAction>();

			Vector3 v = mHero.matchObject.position;

			float time = 0;
			// The target's x is read again each frame, so a moving target is followed until the
			// gap is 1 unit or less.
			while(Mathf.Abs(v.x - tTarget.matchObject.position.x) > 1)
			{
				time += MatchManager.instance.deltaTime;
				// time accumulates, so the step per frame grows: with _speed 0.5 and deltaTime
				// 0.02 the steps are 0.01, 0.02, 0.03 and so on.
				v.x = Mathf.MoveTowards(v.x, tTarget.matchObject.position.x, _speed * time);				
				mHero.matchObject.position = v;
				yield return null;
			}
			Vector3 myFinalPos,enemyFinalPos;
			// The pair is split around the meeting point by facing: with separation 2 (layout 200)
			// and v.x 10, a right-facing hero ends at 8 and the target at 12.
			if(mHero.isFacingRight)
			{
				myFinalPos = v - _separationDistance * Vector3.right;
				enemyFinalPos = v + _separationDistance * Vector3.right;
			}
			else 
			{
				myFinalPos = v + _separationDistance * Vector3.right;
				enemyFinalPos = v - _separationDistance * Vector3.right;
			}
			mHero.matchObject.position =myFinalPos;
			//如果不是碰撞移动就让target停在正确位置ell
			bool isPaBody = false;
			// Any ImunityArmor immune to MoveInfluence leaves the target where it is.
			List<ImunityArmor> ias=tTarget.GetComponents<ImunityArmor>();
			for(int i=0;i<ias.Count;i++)
			{
				isPaBody = isPaBody || ias[i].IsImunity(ImunityTypeExt.MoveInfluence);
			}

			if(!isPaBody)tTarget.matchObject.position = enemyFinalPos;
			Destroy(invincible);

			// accelerateVaule is passed as the raw layout integer, unlike the scaled timing
			// values.
			var attackSpdEffect = mHero.AddEffect<HeroPropertyEffect>();
			attackSpdEffect.lifeTime = _accelerateLifeTime;
			attackSpdEffect.property = HeroProperty.AttackSpeed;
			attackSpdEffect.value = accelerateVaule;
			attackSpdEffect.isDestroyWhenHeroDie = true;
			attackSpdEffect.isOneTurn = true;
			attackSpdEffect.actor = mHero;

			ApplyEffect(tTarget);
		}
	}
}

//击飞版RushAndHit
public class RushAndHit : HeroAction
{
	public EffectPos FxPos{get{return (EffectPos)layout.GetEnum("FxPos");}}
	public float _hight{get{return layout.GetFloat("_hight");}}
	public float _flySpeed{get{return layout.GetFloat("_flySpeed");}}
	public string _rushFx{get{return layout.GetString("_rushFx");}}
	public string _hitFx{get{return layout.GetString("_hitFx");}}
	
	private float _distance{get{return layout.GetInt("_distance") * 0.01f;}}
	public float _fxDelay{get{return layout.GetInt("_fxDelay") * 0.01f;}}
	public float _speed{get{return layout.GetInt("_speed") * 0.01f;}}
	public float _hitDistance{get{return layout.GetInt("_hitDistance") * 0.01f;}}
	public Vector3 _rushTarget{get{return layout.GetVector3("_rushTarget");}}//冲刺目标坐标
	

	protected override IEnumerator Attack(List<Hero> targets)
	{
		// The hero is set Idle, then after one fxDelay _WaitToMove is scheduled for a second
		// fxDelay and _OnFX follows with zero delay, so the dash starts about two fxDelays in;
		// Attack itself does not wait for the animation.
		mHero.state = HeroState.Idle;
		yield return this.WaitForSuperAction(_fxDelay, true);
		StartCoroutine(this.WaitForSuperAction(_fxDelay,_WaitToMove,targets,true));
		_SuperActionPause(targets);
	}

	private void _WaitToMove(List<Hero> targets)
	{
		StartCoroutine(this.WaitForSuperAction(0f, _OnFX, targets, true));
	}
	private void _OnFX(List<Hero> targets)
	{
		StartCoroutine(RushToTarget(targets[0]));
	}

	private IEnumerator RushToTarget(Hero target)
	{
		// Set before the loop, which runs only while the state is neither Idle nor Die.
		mHero.state = HeroState.Cast;
		mHero.SetAnimation(mHeroAnimation, true);
		Vector3 mHeroPos=mHero.matchObject.position;

		float time = 0;
		List<Hero> targets = new List<Hero>();
		// Collects every hero on the other side by isRealMine; this list, not the targets passed
		// to Attack, is what the dash can hit.
		Hero.allHeros.ForEach((h)=>{
			if(mHero.isRealMine && !h.isRealMine)
			{
				targets.Add(h);
			}else if(!mHero.isRealMine && h.isRealMine)
			{
				targets.Add(h);
			}
		});
		mHero.AddHeroFX(_rushFx, FxPos,null,true);
		// _rushTarget.x is an absolute coordinate from the layout; the dash stops within 1 unit of
		// it.
		while(Mathf.Abs(mHeroPos.x - _rushTarget.x) > 1 && mHero.state != HeroState.Die&&mHero.state!=HeroState.Idle )
		{
			time += MatchManager.instance.deltaTime;
			mHeroPos.x = Mathf.MoveTowards(mHeroPos.x, _rushTarget.x, _speed * time);				
			mHero.matchObject.position = mHeroPos;

			if(targets.Count >0){
				for(int i=targets.Count-1;i>=0;i--){

					Hero tTarget =ConfirmTarget(targets[i]);
					if(tTarget!=null&&tTarget!=mHero)
					{	

						// A hit needs an x gap under _distance and canMove false; canMove is then
						// set true, so the same hero fails this check on later frames unless other
						// code clears it.
						if(Mathf.Abs(mHero.matchObject.position.x - tTarget.matchObject.position.x)<_distance&&tTarget.canMove==false)
						{
							//hitted
							
							if(mHero.isFacingRight)
							{
								tTarget.canMove=true;
								// Knock-back goes _hitDistance along the hero's facing; a target
								// with canUp has its landing y set to 0.
								var targetPos=tTarget.matchObject.position+new Vector3(_hitDistance,0,0);
								if(tTarget.canUp)targetPos.y=0;									
								var ballistic=tTarget.matchObject.AddComponent<Ballistic>();
								ballistic.Init(this);
								ballistic.Shoot(tTarget, targetPos, 20,2,3600,0,0,null);
								
								tTarget.SetAnimation(HeroAnimation.hitted, false);
								tTarget.AddHeroFX(hitFX,EffectPos.mParent,null,true);
								MatchManager.instance.match.PushEffects(this, new List<Hero>{tTarget},100,mHero.randomIndex);
							}
							else
							{
								tTarget.canMove=true;
								var targetPos=tTarget.matchObject.position+new Vector3(-_hitDistance,0,0);
								if(tTarget.canUp)targetPos.y=0;
								var ballistic=tTarget.matchObject.AddComponent<Ballistic>();
								ballistic.Init(this);
								ballistic.Shoot(tTarget, targetPos, 20,2,3600,0,0,null);
								tTarget.SetAnimation(HeroAnimation.hitted, false);
								tTarget.AddHeroFX(hitFX,EffectPos.mParent,null,true);
								MatchManager.instance.match.PushEffects(this, new List<Hero>{tTarget},100,mHero.randomIndex);
							}
						}
					}
				}
			}
			yield return null;
		}
		// A dash cut by death or a stun keeps that state.
		if(mHero.state != HeroState.Die && mHero.state != HeroState.Idle) mHero.state = HeroState.Motion;
	}


}

public class ShootBall : HeroAction
{
	//镖弹命中间隔
	protected float _applyInterval{get{return layout.GetInt("applyInterval") * 0.01f;}}
	//镖弹投射物
	public string projectile{get{return layout.GetString("projectile");}}
	//发射位置偏移
	public Vector3 fxOffset{get{return layout.GetVector3("fxOffset");}}
	public bool isTrack{get{return layout.GetBool("isTrack");}}
	private float _fxDelay{get{return layout.GetInt("fxDelay") * 0.01f;}}	
	//移动速度
	public float _flySpeed{get{return layout.GetInt("flySpeed") * 0.01f;}}

	protected override IEnumerator Attack(List<Hero> targets)
	{
		StartCoroutine(_Shoot(targets));
		_SuperActionPause(targets);
		yield return StartCoroutine(this.WaitForSuperAction(mHero.SetAnimation(mHeroAnimation, false), true));
	}

	private IEnumerator _Shoot(List<Hero> targets)
	{
		// A forceQuit during fxDelay cancels every shot.
		yield return StartCoroutine(this.WaitForSuperAction(_fxDelay, true));
		if(!forceQuit)
		{
			for(int i = 0 ; i < targets.Count ; i++)
			{
				Hero target = ConfirmTarget(targets[i]);
				// A null ConfirmTarget ends the volley, so later targets get no shot.
				if(target == null)break;
				Vector3 offset = fxOffset;
				// fxOffset is given for facing right and mirrored in x otherwise.
				if(!mHero.isFacingRight)
				{
					offset.x *=-1;
				}
				MatchObject mo = _BuildMFX(projectile);
				MatchManager.instance.AddMatchObject(mo);
				mo.position = mHero.position + offset;
				var liner = mo.AddComponent<Liner>();
				liner.Init(this);
				liner.MoveTo(target, isTrack, _flySpeed, 100);
				yield return StartCoroutine(this.WaitForSuperAction(_applyInterval, true));
				if(forceQuit)break;
			}
		}
	}
}

public class ShootBallExt : HeroAction
{
	public bool stunEffect = true;
	//镖弹命中间隔
	protected float _applyInterval{get{return layout.GetInt("applyInterval") * 0.01f;}}
	//镖弹投射物
	public string projectile{get{return layout.GetString("projectile");}}
	//发射位置偏移
	public Vector3 fxOffset{get{return layout.GetVector3("fxOffset");}}
	public bool isTrack{get{return layout.GetBool("isTrack");}}
	private float _fxDelay{get{return layout.GetInt("fxDelay") * 0.01f;}}	
	//移动速度
	public float _flySpeed{get{return layout.GetInt("flySpeed") * 0.01f;}}
	//放大倍数
	public int magnify{get{return layout.GetInt("magnify");}}

	protected override IEnumerator Attack(List<Hero> targets)
	{
		StartCoroutine(_Shoot(targets));
		_SuperActionPause(targets);
		yield return StartCoroutine(this.WaitForSuperAction(mHero.SetAnimation(mHeroAnimation, false), true));
	}
	
	private IEnumerator _Shoot(List<Hero> targets)
	{
		yield return StartCoroutine(this.WaitForSuperAction(_fxDelay, true));
		if(!forceQuit)
		{
			for(int i = 0 ; i < targets.Count ; i++)
			{
				Hero target = ConfirmTarget(targets[i]);
				if(target == null)break;
				Vector3 offset = fxOffset;
				if(!mHero.isFacingRight)
				{
					offset.x *=-1;
				}
				MatchObject mo = _BuildMFX(projectile);
				MatchManager.instance.AddMatchObject(mo);
				mo.position = mHero.position + offset;
				var liner = mo.AddComponent<Liner>();
				liner.Init(this);
				// Every shot but the last uses scale 100 with stunEffect true, and the last uses
				// magnify: with three targets, shots 0 and 1 are normal and shot 2 is magnified,
				// while a single target gets only the magnified shot.
				if(i != targets.Count - 1)
				{
					stunEffect = true;
					liner.MoveTo(target, isTrack, _flySpeed, 100);
				}
				else
				{
					// stunEffect is read by other code while projectiles fly; it is false from the
					// last shot until the next attack's first shot or the next cut attack.
					stunEffect = false;
					liner.MoveTo(target, isTrack, _flySpeed, magnify);
				}
				yield return StartCoroutine(this.WaitForSuperAction(_applyInterval, true));
				if(forceQuit)break;
			}
		}
		else
		{
			// A volley cancelled before its first shot resets stunEffect to true.
			stunEffect = true;
		}
	}
}
