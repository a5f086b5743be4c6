using UnityEngine;

/// <summary>
/// Shows a feature the player has just unlocked, with its icon; a tap on the mask closes it.
/// </summary>
public class OpenLimitFunctionPanel : Panel
{
	protected override void _Init()
	{
		Pool.GetComponent<UIEventListener>(Mask).onClick += _OnClose;
	}

	protected override void _Dispose()
	{
		Pool.GetComponent<UIEventListener>(Mask).onClick -= _OnClose;
	}

	private void _OnClose(GameObject go)
	{
		Pool.Recycle(gameObject);
	}

	public void UpdateOpenLimitFunctionPanel(string des, string icon)
	{
		UIUtil.GetChildByName<UILabel>(gameObject, "txtDes").text = des;
		UIUtil.GetChildByName<UISprite>(gameObject, "imgIcon").spriteName = icon;
	}
}
