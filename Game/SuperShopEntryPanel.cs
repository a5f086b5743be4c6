/*
 * Shows the super shop entry screen. _Init finds the container and close buttons by child name,
 * hides the web close button, hooks the close handler and loads the entries from the SuperShopTpl
 * template. After init, the container builds one column of entry items from those templates.
 * Closing sends a hide notification, and _Dispose unhooks the handler.
 */
using UnityEngine;

using PureMVC.Interfaces;
using PureMVC.Patterns;

using NetProtocol;

/// <summary>
/// 超级商店入口界面
/// </summary>
public class SuperShopEntryPanel : Panel {

	private UIButton _btnClose;
	private UIButton _btnWebClose;

	private AsynPhalanx _asynPhalanx;
	private SuperShopTplItem[] _superShopTpl;

	protected override void _PreStart()
	{
		// Shown as a non-popup with a mask behind it.
		isPopup = false;
		hasMask = true;
	}

	protected override void _Init()
	{
        if (null == _asynPhalanx)
        {
            _asynPhalanx = UIUtil.GetChildByName<AsynPhalanx>(gameObject, "Container");
        }
        if (null == _btnWebClose) 
		{
			_btnWebClose = UIUtil.GetChildByName<UIButton>(gameObject, "btnWebClose");
		}
        if (null == _btnClose)
        {
            _btnClose = UIUtil.GetChildByName<UIButton>(gameObject, "btnClose"); 
        }

		_btnWebClose.gameObject.SetActive(false);
		Pool.GetComponent<UIEventListener>(_btnClose).onClick += _OnClickClose;

		// 获取商店信息
		_superShopTpl = Resourcer.Get<SuperShopTpl>("TPL", "SuperShopTpl").tpls;
	}

	protected override void _Inited()
	{
		UpdateSuperShopEntryPanel();
	}


	private void _OnClickClose(GameObject go)
	{
		Facade.Instance.SendNotification("HIDE_SUPER_SHOP_ENTRY_PANEL");
	}

	public void UpdateSuperShopEntryPanel()
	{
		// One column, with one row per template entry.
		_asynPhalanx.Build<SuperShopEntryItem,SuperShopTplItem>(1,_superShopTpl.Length,_superShopTpl);
	}

	protected override void _Dispose()
	{
		Pool.GetComponent<UIEventListener>(_btnClose).onClick -= _OnClickClose;
	}

}
