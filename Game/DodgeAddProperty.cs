/*
 * A stacking defend effect that rewards zero-damage hits. A new instance that matches an existing
 * one folds its addAmount into it; otherwise it shows addFx and, if lifeTime is positive, expires
 * after that long. Change never alters the delta and only grants energy when the delta is exactly
 * zero.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DodgeAddProperty : DefendEffect
{
		protected override void _Start ()
		{
				base._Start ();
				var effects = GetComponents<DodgeAddProperty> ();
				foreach (var dodgeAddProperty in effects) {
						// Stacking merges the new amount into an existing component that matches by
						// IsSameWith, then the newcomer removes itself.
						if (dodgeAddProperty != this && IsSameWith(dodgeAddProperty)) {
								dodgeAddProperty.addAmount += addAmount;
                        Destroy(this);
								return;
						}
				}

				AddPersistentFX (addFx, actor);
				if (lifeTime > 0) {
						StartCoroutine (Wake ());
				}
		}

		IEnumerator Wake ()
		{
						yield return WaitForSuperAction.Do (this, lifeTime);
				Destroy (this);
		}

		public Hero actor;
		public string addFx;
		public int addAmount;
		public float lifeTime;
		public HeroProperty propertyType;

        /// <summary>
        /// Two instances match when they share both actor and propertyType; the method is virtual,
        /// so subclasses can change the rule.
        /// </summary>
        public virtual bool IsSameWith(DodgeAddProperty armor)
        {
            return actor == armor.actor && armor.propertyType == propertyType;
        }



		public override int Change (int deltaHealth, Hero attacker = null, bool isMagic = false)
		{
				if (deltaHealth == 0) {
					Occur();
						// Only EnergyCruiseGain has an effect; any other property type just
						// flashes the visual through Occur.
						switch (propertyType) {
						case HeroProperty.EnergyCruiseGain:
								mHero.energy += addAmount;
								break;
						}
				}
				return deltaHealth;
		}
}
