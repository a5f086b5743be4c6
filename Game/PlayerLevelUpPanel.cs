using UnityEngine;

/// <summary>
/// Shows the player's level going up; a tap on the mask closes it.
/// </summary>
public class PlayerLevelUpPanel : Panel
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

	public void UpdatePlayerLevelUpPanel(int oldLevel, int newLevel)
	{
		UIUtil.GetChildByName<UILabel>(gameObject, "txtOldLevel").text = oldLevel.ToString();
		UIUtil.GetChildByName<UILabel>(gameObject, "txtNewLevel").text = newLevel.ToString();
	}
}
