using System.Collections.Generic;
using Basic.Managers;
using PureMVC.Patterns;
using UnityEngine;

/// <summary>
/// The screen after a fight: the team's hero cards with the exp they gain, and the coins and items
/// picked up, counted as they come in. OK closes it and the fight's scene: the player is back in
/// the town (HollUI.BACK_MAIN_SCENE).
/// </summary>
public class CopyDotaReward : MonoBehaviour
{
	public Phalanx phxHeroes;
	public UILabel txtCoin, txtItem;
	public UIButton btnOK;

	/// <summary>
	/// A setting of the rewards from the parameter table.
	/// </summary>
	public static float GetFloat(string key)
	{
		return float.Parse(TPLManager.instance.GetParamsValue(key), System.Globalization.CultureInfo.InvariantCulture);
	}

	public void UpdateContent(List<HeroData> heroes, int exp)
	{
		phxHeroes.Reset(1, heroes.Count, heroes.Count);
		for (int i = 0; i < heroes.Count; i++)
		{
			HeroReward card = phxHeroes.items[i].GetComponent<HeroReward>();
			card.UpdateContent(heroes[i]);
			card.UpdateExp(heroes[i], exp);
		}
		Pool.GetComponent<UIEventListener>(btnOK).onClick = _OnClickOK;
	}

	void Update()
	{
		DotaProxy proxy = Facade.Instance.RetrieveProxy(DotaProxy.NAME) as DotaProxy;
		txtCoin.text = proxy.pickedUpCoin.ToString();
		txtItem.text = proxy.pickedUpItem.ToString();
	}

	private void _OnClickOK(GameObject go)
	{
		Destroy(MatchManager.instance.match.gameObject);
		Pool.Recycle(gameObject);
		EventManager.Dispatch(HollUI.BACK_MAIN_SCENE, HollUI.BACK_MAIN_SCENE);
	}
}
