using System;
using PureMVC.Patterns;

/// <summary>
/// The battle's data: its rewards, the end of the current order, quitting, replay, and the
/// picked-up totals.
/// </summary>
public class DotaProxy : Proxy
{
	public new const string NAME = "DotaProxy";
	public event Action onCurrentOrderOver;

	public bool isQuit;
	public bool isReplay;
	public int pickedUpItem;
	public int pickedUpCoin;
	public DotaData data = new DotaData();

	public DotaProxy() : base(NAME)
	{
	}

	public void CurrentOrderOver()
	{
		if (onCurrentOrderOver != null)
		{
			onCurrentOrderOver();
		}
	}
}
