/*
 * Allows one such shield per hero: a newcomer that finds any other instance removes itself. The
 * kept shield turns attacker-caused damage to zero when that damage type is covered, which by
 * default is magic only. It has no timer or visual of its own.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 护盾
/// </summary>
public class InvincibleArmor : DefendEffect
{
    public bool isPhyInvincible;
    public bool isMagicInvincible = true;

    protected override void _Start()
    {
        base._Start();

        List<InvincibleArmor> list = new List<InvincibleArmor>(GetComponents<InvincibleArmor>());
        foreach (InvincibleArmor armor in list)
        {
            if (armor != this)
            {
                Destroy(this);
                return;
            }
        }
    }

    public override int Change(int deltaHealth, Hero attacker = null, bool isMagic = false)
    {
        if (deltaHealth < 0 && attacker != null)
        {

                if (isMagic&&isMagicInvincible || !isMagic&&isPhyInvincible)
                {
                    deltaHealth = 0;
                }

        }
        return deltaHealth;
    }
}
