using PureMVC.Patterns;
using UnityEngine;

/// <summary>
/// A hero in a row of the formation: its portrait, name and whether it is in the team. A click puts
/// it in or takes it out.
/// </summary>
public class FormationItem : MonoBehaviour, IAsynPhalanxItem<HeroData>
{
	private HeroData _data;

	public HeroData data
	{
		get { return _data; }
		set
		{
			_data = value;
			FormationProxy proxy = Facade.Instance.RetrieveProxy(FormationProxy.NAME) as FormationProxy;
			Pool.GetComponent<HeroPhoto>(gameObject).UpdateContent(value);
			UIUtil.GetChildByName<UILabel>(gameObject, "txtName").text = value.name;
			UIUtil.GetChildByName<UISprite>(gameObject, "selected", true).gameObject.SetActive(proxy.team.Contains(value));
			Pool.GetComponent<UIEventListener>(gameObject).onClick = go => proxy.Select(_data);
		}
	}
}
