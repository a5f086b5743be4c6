/*
 * A two-pool damage shield shown on a pooled ArmorBar. physicArmor and magicArmor each absorb
 * their own damage type. isMagic picks which bar side this instance fills, which ChangeEffect
 * carries the visual, and which side expiry drains. The first instance for an actor creates the
 * bar, and later matching instances fold into that bar. Change spends the pool named by its
 * argument and refreshes the bar.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class NormalArmor : DefendEffect
{
    public Hero actor;
    public int armor;
    public float lifeTime;

    public int magicArmor;
    public int physicArmor;
    public int lastArmor;
    public int curArmor;
    public ArmorBar armorBar;	
    public Transform FollowTransform;
    public string armorFX;
    public Vector3 SelfVector3;
    public ChangeEffect phyChangeEffect;
    public ChangeEffect magicChangeEffect;
    public float offset = -70;
	public bool isMagic = true;

    protected override void _Start()
    {
        base._Start();
        List<NormalArmor> list = new List<NormalArmor>(GetComponents<NormalArmor>());
        //崮盾不重复添加生命条
        foreach (NormalArmor armor in list)
        {
            // Merging overwrites the existing instance's pools with the new amounts and raises the
            // bar maximum by the larger one. It then adds to the bar side chosen by this
            // instance's isMagic. The newcomer returns without a bar, visual or timer and is not
            // removed.
            if (armor != this && IsSameWith(armor) && armor.armorBar != null)
            {
							armor.physicArmor = physicArmor;
							armor.magicArmor = magicArmor;
							armor.armorBar._maxArmor += Mathf.Max (physicArmor, magicArmor);
							if (isMagic) {
									armor.armorBar._curMagicArmor += armor.magicArmor;
							} else {
									armor.armorBar._curPhyArmor += armor.physicArmor;
							}
                return;
            }
            // An instance that already owns a bar stops here instead of creating a second one.
            if (armor == this && armorBar!=null)
            {
              
                return;
            }

        }
        armorBar= Pool.GetUI<ArmorBar>("GUI_HeroUnitHUD");
				armorBar.hero = actor;
				// armor records the larger of the two pools, which is also the amount the bar
				// maximum grows by: physical 30 and magic 50 give 50.
				armor = Mathf.Max(physicArmor, magicArmor);
        armorBar._maxArmor += armor;
        armorBar._curMagicArmor += magicArmor;
		armorBar._curPhyArmor += physicArmor;
		if (!isMagic) {
            phyChangeEffect = mHero.AddEffect<ChangeEffect>();            
            phyChangeEffect.actor = mHero;
            phyChangeEffect.Fx = armorFX;
            phyChangeEffect.effectPos = fxPos;
            phyChangeEffect.lifeTime = lifeTime;
		} else {
            magicChangeEffect = mHero.AddEffect<ChangeEffect>();            
            magicChangeEffect.actor = mHero;
            magicChangeEffect.Fx = armorFX;
            magicChangeEffect.effectPos = fxPos;
            magicChangeEffect.lifeTime = lifeTime;
		}
		
		
		
		
			
        if (lifeTime > 0)
        {
            StartCoroutine(Wake());
        }




    }
    public void OnDestroy()
    {
        Destroy(this);
    }
    IEnumerator Wake()
    {
            yield return WaitForSuperAction.Do(this, lifeTime);
		
		
		
			if (armorBar != null) {
					// Only the remaining pool is subtracted, since hits have already lowered it. A
					// bar side of 80 minus a pool of 50 leaves 30, while 30 minus 50 clamps to 0.
					if (isMagic && Math.Abs (armorBar._curMagicArmor) > 0) {
							armorBar._curMagicArmor -= magicArmor;
							armorBar._curMagicArmor = armorBar._curMagicArmor < 0 ? 0 : armorBar._curMagicArmor;
					} else if (!isMagic && Math.Abs (armorBar._curPhyArmor) > 0) {
							armorBar._curPhyArmor -= physicArmor;
							armorBar._curPhyArmor = armorBar._curPhyArmor < 0 ? 0 : armorBar._curPhyArmor;
					}
					if (armorBar._curPhyArmor <= 0 && phyChangeEffect != null) {
							phyChangeEffect.OnDestroy ();
					}
					if (armorBar._curMagicArmor <= 0 && magicChangeEffect != null) {
							magicChangeEffect.OnDestroy ();
					}

					// The bar and this shield are removed only when both sides are empty, so one
					// side running out leaves the other in place.
					if (armorBar._curMagicArmor <= 0 && armorBar._curPhyArmor <= 0) {
							armorBar.OnDestroy ();
							OnDestroy ();
					}
			}
    }

    public override int Change(int deltaHealth,Hero attacker=null,bool isMagic=false)
    {
        // A zero delta from an attacker also enters here, so it calls Occur and, when the pool is
        // positive, shows the absorb text.
        if (deltaHealth <= 0&&attacker!=null)
        {
            Occur();
            // This is the method argument, which hides the field of the same name; the field does
            // not choose the pool here.
            if (isMagic)//魔法伤害
            {
				// Damage strictly below the pool is fully absorbed and shows absorb text.
				// Otherwise the pool value is subtracted from the damage and the pool is spent.
				if(magicArmor > -deltaHealth)
				{
					// A pool of 40 against -25 leaves 15. Against -40 the delta becomes 0 through
					// the else branch, the pool empties and no absorb text is shown.
					magicArmor += deltaHealth;
					if(armorBar!=null)
					{
						armorBar.Refresh(magicArmor, true, true);
					}
					deltaHealth = 0;

                    MatchManager.instance.PushFrameData(new FFloatText(mHero, FloatTextType.Special, "floating_text_damage_absorb"));
				}
				else
				{
					deltaHealth += magicArmor;
					magicArmor = 0;
					if(armorBar!=null)armorBar.Refresh(0, true, true);
                    if (magicChangeEffect != null) magicChangeEffect.OnDestroy();
				}
			
            }
            else//物理伤害
            {
				
				
					if(physicArmor > -deltaHealth)
					{
						physicArmor += deltaHealth;
                        if (armorBar != null) armorBar.Refresh(physicArmor, true, false);
						deltaHealth = 0;

                        MatchManager.instance.PushFrameData(new FFloatText(mHero, FloatTextType.Special, "floating_text_damage_absorb"));
					}
					else
					{
						deltaHealth += physicArmor;
						physicArmor = 0;
                        if (armorBar != null) armorBar.Refresh(0, true, false);
                     	if(phyChangeEffect!=null)phyChangeEffect.OnDestroy();
					}
			}
        }


        return deltaHealth;
    }
	
	
	public bool _isMagic()
	{
		return isMagic;
	}

    public virtual bool IsSameWith(NormalArmor armor)
    {
        return actor == armor.actor;
    }
}
