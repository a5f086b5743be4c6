/*
 * A timed immunity record for a hero. After showing fx it answers IsImunity queries: the three
 * base kinds come from its flags, and extra kinds come from the extImunity list, compared by
 * integer value. It expires after lifeTime unless the hero is dead by then.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class ImunityArmor : HeroEffect
{
    public Hero actor;
    public bool isTriggerOnDie;
    public string fx;
    public bool isPhy;
    public bool isNoDuration;
    public int[] extImunity;

    public float lifeTime = 2;
    public bool isMagic = true;

    protected override void _Start()
    {
        base._Start();
        AddPersistentFX(fx, actor);
        if (lifeTime > 0)
        {
            StartCoroutine(Wake());
        }
    }

    IEnumerator Wake()
    {
            yield return WaitForSuperAction.Do(this, lifeTime);
        if (mHero.state != HeroState.Die)
            Destroy(this);
    }

    public bool IsImunity(ImunityType imunityType)
    {
        switch (imunityType)
        {
            case ImunityType.Magic:
                return isMagic;
            case ImunityType.Phy:
                return isPhy;
            case ImunityType.NoDuration:
                return isNoDuration;
        }
        // Any other ImunityType value reports no immunity.
        return false;
    }

    public bool IsImunity(ImunityTypeExt imunityType)
    {
        // A null list means no extra immunities.
        if (extImunity != null)
        {
            return Array.Exists(extImunity, (it) =>
            {
                return it == (int)imunityType;
            });
        }
        return false;
    }

    public bool IsSameWith(ImunityArmor armor)
    {
        return actor == armor.actor;
    }
}
