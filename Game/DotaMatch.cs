using System.Collections.Generic;
using PureMVC.Patterns;
using UnityEngine;

/// <summary>
/// A running match of two teams. It deals the actions' hits, drops the rewards where opponents
/// fall, and ends the order when a team has no hero left that lives or may come back; the drops
/// left are picked up soon after.
/// </summary>
public class DotaMatch : MonoBehaviour
{
	/// <summary>
	/// Seconds from the end to picking up the drops left, time for the last ones to land.
	/// </summary>
	public const float PICK_ALL_TIME = 1.5f;

	public bool isQtePause;
	public int winner = -1;
	/// <summary>
	/// The super action that pauses the others, if any.
	/// </summary>
	public HeroAction pausingAction;
	private int _drops;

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
				Invoke("_PickUpAll", PICK_ALL_TIME);
				Log.Debug("Match over: team " + winner + " wins");
				(Facade.Instance.RetrieveProxy(DotaProxy.NAME) as DotaProxy).CurrentOrderOver();
			}
		}
	}

	private void _PickUpAll()
	{
		ItemRewardDroper.PickUpAll();
	}

	/// <summary>
	/// Drops the next reward where the opponent fell, the last one all those left: an item (type
	/// 3) one drop for each, coins in one drop.
	/// </summary>
	public void Drop(Hero hero)
	{
		DotaReward[] rewards = (Facade.Instance.RetrieveProxy(DotaProxy.NAME) as DotaProxy).data.rewards;
		bool isLast = !Hero.allHeros.Exists(h => h.teamID == hero.teamID && h.state != HeroState.Die);
		while (_drops < rewards.Length)
		{
			DotaReward reward = rewards[_drops++];
			for (int i = 0; i < (reward.type == 3 ? reward.count : 1); i++)
			{
				ItemRewardDroper droper = Pool.GetUI<ItemRewardDroper>(reward.type == 3 ? ResConfig.DOTA_GOODREWARD : ResConfig.DOTA_COINREWARD);
				droper.type = reward.type == 3 ? PickUpType.Goods : PickUpType.Gold;
				droper.rewardCount = reward.count;
				droper.transform.localPosition = new Vector3(hero.position.x * 100, 0, 0);
				droper.transform.localScale = Vector3.one;
				droper.pickedUpPos = new Vector3(400, 280, 0);
				droper.rightBorderX = 400;
				droper.Drop();
			}
			if (!isLast)
			{
				break;
			}
		}
	}
}
