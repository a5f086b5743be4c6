/*
 * A damage scaler. A new instance for the same actor replaces the old one, shows armorFX and may
 * expire after lifeTime. Change multiplies attacker damage of the covered types by rate.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RateArmor : DefendEffect
{
	public Hero actor;
	public float rate;
	public float lifeTime;
    public string armorFX;
    public bool influentPhy = true;//影响物理攻击
    public bool influentMagic = true;//影响魔法攻击

    protected override void _Start()
    {
        base._Start();
        List<RateArmor> list = new List<RateArmor>(GetComponents<RateArmor>());
        foreach (RateArmor armor in list)
        {
            // An instance that matches by IsSameWith is replaced: it is removed, and the newcomer
            // goes on to its effect visual and timer.
            if (armor != this && IsSameWith(armor))
            {
                Destroy(armor);
                break;
            }
        }

        AddPersistentFX(armorFX, actor);


        if (lifeTime > 0)
        {
            StartCoroutine(Wake());
        }
    }

    IEnumerator Wake()
    {
            yield return WaitForSuperAction.Do(this, lifeTime);
        Destroy(this);
    }

    public override int Change(int deltaHealth, Hero attacker = null, bool isMagic = false)
    {
        // Healing and changes with no attacker pass through unscaled.
        if ((influentPhy && !isMagic || influentMagic && isMagic) && deltaHealth < 0 && attacker != null)
        {
           Occur();
            // The int cast truncates toward zero: rate 0.5 turns -15 into -7, and rate 1.5 turns
            // -15 into -22.
            deltaHealth = (int)(deltaHealth * rate);
        }
        return deltaHealth;
    }

    public virtual bool IsSameWith(RateArmor armor)
    {
        return actor == armor.actor;
    }
}
