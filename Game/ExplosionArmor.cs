/*
 * A damage-absorbing shield that bursts. Instances on the same hero for the same actor merge their
 * pools, and the kept shield soaks attacker damage until it breaks or times out. A break always
 * explodes, but a timeout only explodes when isTimeOutExplosion is set. The explosion applies hurt
 * to every living enemy within distance, measured on the x axis only.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ExplosionArmor : DefendEffect
{

    protected override void _Start()
    {
        base._Start();
        List<ExplosionArmor> armors = GetComponents<ExplosionArmor>();
        foreach (ExplosionArmor armor in armors)
        {
            if (armor != this && actor == armor.actor)
            {
                // The pool is added to the existing instance, which keeps its own timer and
                // visual; the newcomer then removes itself.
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
        if (isTimeOutExplosion) _Explosion();

        Destroy(this);
    }
    public Hero actor;
    public float lifeTime;
    public int armor;
    public int hurt;
    public bool isTimeOutExplosion;
    public string armorFX;
    public string explosionFX;
    public float distance;
    public override int Change(int deltaHealth, Hero attacker = null, bool isMagic = false)
    {
        if (deltaHealth < 0&&attacker!=null)
        {
            Occur();
            // A strictly larger pool absorbs everything: armor 30 against -20 leaves 10 and a zero
            // delta. Against -30 or -50 the delta becomes 0 or -20 and the shield explodes.
            if (armor > -deltaHealth)
            {
                armor += deltaHealth;
                deltaHealth = 0;
            }
            else
            {
                deltaHealth += armor;

                _Explosion();
                Destroy(this);
            }


        }

        return deltaHealth;
    }

    void _Explosion() {
        mHero.AddHeroFX(explosionFX , EffectPos.Ground);

        List<Hero> targets = Hero.allHeros.FindAll(h => {
            return h.teamID != mHero.teamID && distance >= Mathf.Abs(h.position.x - mHero.position.x) && h.state != HeroState.Die;
        });

        targets.ForEach(h =>
                        {
                            // hurt is added as is, so a negative value lowers health, and the same
                            // value is shown as damage text.
                            h.health += hurt;
            MatchManager.instance.PushFrameData(new FFloatText(h, FloatTextType.Damage, hurt));
        });
    }
}
