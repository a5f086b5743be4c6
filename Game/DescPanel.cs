using Basic.Managers;
using UnityEngine;

/// <summary>
/// A text with its title (an OT key); its close button closes it.
/// </summary>
public class DescPanel : Panel
{
	protected override void _Init()
	{
		Pool.GetComponent<UIEventListener>(UIUtil.GetChildByName<UIButton>(gameObject, "btnClose")).onClick = go => Pool.Recycle(gameObject);
	}

	public void UpdateDescPanel(string title, string desc)
	{
		UIUtil.GetChildByName<UILabel>(gameObject, "txtTitle").text = OTManager.Get(title);
		UIUtil.GetChildByName<UILabel>(gameObject, "txtDesc").text = desc;
	}
}
