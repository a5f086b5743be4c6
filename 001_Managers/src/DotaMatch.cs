using System.Collections.Generic;
using PureMVC.Patterns;
using UnityEngine;

/// <summary>
/// A running match of two teams. It deals the actions' hits and ends the order when a team has
/// no hero left that lives or may come back.
/// </summary>
public class DotaMatch : MonoBehaviour
{
	public bool isQtePause;
	public int winner = -1;
	/// <summary>
	/// The super action that pauses the others, if any.
	/// </summary>
	public HeroAction pausingAction;

	/// <summary>
	/// Hits the living targets not immune to its kind with percent of the action's attack, through
	/// their armors; a dodge (rolled from randomIndex) still goes through them as 0.
	/// </summary>
	public void PushEffects(HeroAction action, List<Hero> targets, int percent, int randomIndex)
	{
		System.Random random = new System.Random(randomIndex);
		foreach (Hero target in targets)
		{
			if (target.state != HeroState.Die && !target.GetComponents<ImunityArmor>().Exists(a => a.isAliving && a.IsImunity(action.isMagic ? ImunityType.Magic : ImunityType.Phy)))
			{
				int damage = random.Next(10000) < target.dynamicData.dodge ? 0 : action.mHero.dynamicData.attack * percent / 100;
				int delta = target.Armor(damage, action.mHero, action.isMagic);
				MatchManager.instance.PushFrameData(new FFloatText(target, FloatTextType.Damage, delta));
				target.health += delta;
			}
		}
	}

	void Update()
	{
		for (int team = 0; team < 2 && winner < 0; team++)
		{
			if (!Hero.allHeros.Exists(h => h.teamID == team && (h.state != HeroState.Die || h.GetComponent<OnDieEffect>() != null)))
			{
				winner = 1 - team;
				pausingAction = null;
				Log.Debug("Match over: team " + winner + " wins");
				(Facade.Instance.RetrieveProxy(DotaProxy.NAME) as DotaProxy).CurrentOrderOver();
			}
		}
	}
}
