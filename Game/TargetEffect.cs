/// <summary>
/// 不能行动类
/// </summary>
public class CannotAction : TargetEffect
{	
	/// <summary>
	/// Places no limit on who may attack.
	/// </summary>
	public override bool IsLegalAttacker(Hero attacker)
	{
		return true;
	}
}

public class LimitTimes : TargetEffect
{
	public int tplID = 0;
	public int count = 0;
	public int maxCount = 1;

	protected override void _Start()
	{
		base._Start();
		// Set false so the effect is not removed when its hero dies.
		_isDestroyWhenHeroDie = false;
	}

	public override bool IsLegalAttacker(Hero attacker)
	{
		// Only attackers whose template id matches tplID are limited, and they are legal while
		// count < maxCount: with maxCount 1, count 0 allows and count 1 refuses. count is not
		// changed in this class.
		return attacker.dynamicData.tplID != tplID || count < maxCount;
	}
}
/// <summary>
/// 召唤物
/// </summary>
public class Summoned : TargetEffect
{
	public Hero actor;
	public bool isDefenseMode = false;
	public float duration = 0;
	public string summonFX;
	public EffectPos summonPos;

	protected override void _Start()
	{
		base._Start();
		_isDestroyWhenHeroDie = false;
		if(isDefenseMode)actor.die += actor_die;
		// The summon ends after duration when positive, when the current order ends, or in defense
		// mode when actor dies; each path goes through _Destroy, which calls SummonDie.
		if(duration>0)WaitForSuperAction.Do(this, duration,_Dispose);
		_dotaProxy.onCurrentOrderOver += _dotaProxy_onCurrentOrderOver;
		mHero.state = HeroState.Motion;
		mHero.AddHeroFX(summonFX, summonPos, null,true);
	}

	void _dotaProxy_onCurrentOrderOver ()
	{
		Destroy(this);
	}

	void _Dispose ()
	{		
		Destroy(this);
	}

	protected override void _Destroy()
	{
		_dotaProxy.onCurrentOrderOver -= _dotaProxy_onCurrentOrderOver;
		if(isDefenseMode)actor.die -= actor_die;
		mHero.SummonDie();
		base._Destroy();
	}

	void actor_die ()
	{
		// Skips an already dead summon; destroying this effect kills it (see _Destroy), so SummonDie
		// is not called twice.
		if(mHero.state != HeroState.Die)
		{
			Destroy(this);
		}
	}

	public override bool IsLegalAttacker(Hero attacker)
	{
		// In defense mode no attacker may target the summon.
		return !isDefenseMode;
	}

}

/// <summary>
/// 指向性基类
/// </summary>
public abstract class TargetEffect : HeroEffect
{	
	public abstract bool IsLegalAttacker(Hero attacker);
}

/// <summary>
/// 不可选择类
/// </summary>
public class Unreachable : TargetEffect
{
	/// <summary>
	/// Refuses every attacker.
	/// </summary>
	public override bool IsLegalAttacker(Hero attacker)
	{
		return false;
	}
}
