/*
 * A shield that heals by what it absorbs. Instances for the same actor merge their pools. The kept
 * shield turns attacker damage into an equal health gain until its pool runs out, then removes
 * itself. It can expire after lifeTime and shows armorFX while active; IsSameWith is virtual, so
 * subclasses can narrow merging.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LeechHurtArmor : DefendEffect
{

    protected override void _Start()
    {
        base._Start();
        List<LeechHurtArmor> list = GetComponents<LeechHurtArmor>();
        foreach (LeechHurtArmor armor in list)
        {
            if (armor != this && IsSameWith(armor))
            {
                armor.armor += this.armor;
                Destroy(this);
                return;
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
    public Hero actor;
    public int armor;
    public float lifeTime;
    public string armorFX;
    public override int Change(int deltaHealth, Hero attacker = null, bool isMagic = false)
    {
        if (deltaHealth < 0 && attacker != null)
        {
            Occur();
            // Pool 50 against -20: the pool drops to 30, health rises by 20 and the delta becomes
            // 0. Pool 30 against -50: -20 is returned, health rises by 30 and the shield ends. A
            // hit equal to the pool also takes that second branch.
            if (armor > -deltaHealth)
            {
                armor += deltaHealth;
                mHero.health -= deltaHealth;
                deltaHealth = 0;
            }
            else
            {
                deltaHealth += armor;
                mHero.health += armor;
                mHero.ShowAddHealth(armor);
                Destroy(this);
            }
        }

        return deltaHealth;
    }

    public virtual bool IsSameWith(LeechHurtArmor armor)
    {
        return actor == armor.actor;
    }
}
