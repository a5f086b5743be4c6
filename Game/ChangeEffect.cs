/*
 * A pass-through defend effect whose only work is visual. On start it attaches the Fx visual to
 * actor at effectPos and, if lifeTime is positive, removes itself after that long. Change returns
 * the delta untouched.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ChangeEffect:DefendEffect
{

	protected override void _Start ()
	{
		base._Start ();
		AddEffect ();
		if (lifeTime > 0) {
			StartCoroutine (Wake ());
		}
	}
	IEnumerator Wake(){
			yield return WaitForSuperAction.Do (this, lifeTime);
		Destroy (this);
	}
	public Hero actor;
    public string Fx;
    public float lifeTime;    
	public float rate;
    public string armorFX;
    public EffectPos effectPos; //特效位置模式
    public bool influentPhy = true;//影响物理攻击
    public bool influentMagic = true;//影响魔法攻击


    public void AddEffect()
    {
        // actor is read without a null check, so it must be assigned before _Start runs.
        actor.AddHeroFX(Fx, effectPos);              
	}
	

	
	public override int Change(int deltaHealth,Hero attacker=null,bool isMagic=false)
	{	
		return deltaHealth;
	}


    public void OnDestroy()
    {
        Destroy(this);
    }
	
}
