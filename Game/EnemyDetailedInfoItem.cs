using UnityEngine;

/// <summary>
/// The details of an enemy hero: name, level, health and attack.
/// </summary>
public class EnemyDetailedInfoItem : MonoBehaviour
{
	public void UpdateEnemyDetailedInfoItem(HeroDynamicData hero)
	{
		UIUtil.GetChildByName<UILabel>(gameObject, "txtName").text = HeroManager.instance.GetAllHeroByPetid(hero.tplID).name;
		UIUtil.GetChildByName<UILabel>(gameObject, "txtLevel").text = hero.level.ToString();
		UIUtil.GetChildByName<UILabel>(gameObject, "txtHealth").text = hero.health.ToString();
		UIUtil.GetChildByName<UILabel>(gameObject, "txtAttack").text = hero.attack.ToString();
	}
}
