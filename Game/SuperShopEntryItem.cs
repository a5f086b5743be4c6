/*
 * Draws one tile of the super shop list from a SuperShopTplItem and opens the matching shop when
 * the tile is tapped. Assigning data stores the item, looks up its info text and calls
 * _UpdateContent, which sets the icon and note and passes the shop type to _UpdateShopByType. That
 * method picks one of three states: open permanently, open for a limited window with a countdown,
 * or closed and grayed out. The countdown runs in the _TimeCount coroutine. Its live count in
 * _startTimeCountNum keeps a second countdown from starting, and the coroutine redraws the tile
 * when the window ends.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using PureMVC.Interfaces;
using PureMVC.Patterns;

using NetProtocol;
using Basic.Managers;

/// <summary>
/// 超级商店购物入口
/// </summary>
public class SuperShopEntryItem : MonoBehaviour,IAsynPhalanxItem<SuperShopTplItem>
{
	/// <summary>
	/// These widgets are looked up by child name in Awake and are used afterwards without null
	/// checks.
	/// </summary>
	UISprite _imgBg;
	UISprite _imgTitleBg;
	UISprite _imgIcon;
	UISprite _imgIconBg;
	UISprite _imgTimeBg;
	UILabel _txtShopTime;
	UILabel _txtShopName;
	UILabel _txtNote;

	//商店类别
	private ShopCommodity.ShopType _shopType;
	private InterstellarLotteryDown _interstellarLotteryDownData;

	//开启倒计时进程数
	private int _startTimeCountNum;
	/// <summary>
	/// Setting this to false ends the countdown loop, which sees the change within half a second.
	/// </summary>
	private bool _isTimeCountRun;

	private void Awake()
	{
		if (null == _txtShopTime) 
		{
			_txtShopTime = UIUtil.GetChildByName<UILabel>(gameObject, "txtShopTime");
		}
		if (null == _txtShopName) 
		{
			_txtShopName = UIUtil.GetChildByName<UILabel>(gameObject, "txtShopName");
		}
		if (null == _txtNote) 
		{
			_txtNote = UIUtil.GetChildByName<UILabel>(gameObject, "txtNote");
		}
		if (null == _imgBg) 
		{
			_imgBg = UIUtil.GetChildByName<UISprite>(gameObject, "imgItemBg01");
		}
		if (null == _imgTitleBg) 
		{
			_imgTitleBg = UIUtil.GetChildByName<UISprite>(gameObject, "imgTitleBg");
		}
		if (null == _imgIcon) 
		{
			_imgIcon = UIUtil.GetChildByName<UISprite>(gameObject, "imgIcon");
		}
		if (null == _imgIconBg) 
		{
			_imgIconBg = UIUtil.GetChildByName<UISprite>(gameObject, "imgIconBg");
		}
		if (null == _imgTimeBg) 
		{
			_imgTimeBg = UIUtil.GetChildByName<UISprite>(gameObject, "imgShopTimeBg");
        }
        
	}

	private void Start()
	{
		// Only the background sprite takes taps, and OnDestroy removes this same handler.
		Pool.GetComponent<UIEventListener>(_imgBg).onClick += _OnClickShop;
	}

	/// <summary>
	/// When the object is enabled again, the entry's state is refreshed, as a countdown could have
	/// lapsed while it was hidden.
	/// </summary>
	private void OnEnable()
	{
		if(_shopType != ShopCommodity.ShopType.SHOP_TYPE_NONE)
		{
			_UpdateShopByType(_shopType);
		}
	}

	private void _OnClickShop(GameObject go)
	{
		// A tap does nothing unless the timed-shop manager reports the shop open, whatever state
		// the tile itself shows.
		if (MysteryShopTimeManager.Instance.IsCanOpenShop(_shopType))
		{
			if(_shopType == ShopCommodity.ShopType.SHOP_TYPE_INTERSTELLAR_LOTTERY)
			{
				Facade.Instance.SendNotification("SHOW_INTERSTELLAR_LOTTERY");
			}
			else
			{
				Facade.Instance.SendNotification("SHOW_SHOP", _shopType);
			}
		}
	}
	//-------------------实现接口IAsynPhalanxItem------------------------
	#region

	private SuperShopTplItem _data;

	#endregion

	public SuperShopTplItem data
	{
		get
		{
			return _data;
		}
		set
		{
			// The info text is looked up only when a new data item is assigned, but the content is
			// redrawn on every set.
			if (_data != value)
			{
				_data = value;
				if (_data != null)
					_data.info = OTManager.Get("cfg_supershop_" + _data.shopType + "_info");
			}
			if (_data != null)
				_UpdateContent(_data);
		}
	}

	//设置商店开放界面
	private void _UpdateContent(SuperShopTplItem item)
	{
		// The template holds the type as a raw value, which is cast to the shop enum here. The
		// info key built in the data setter uses the raw value.
		_shopType = (ShopCommodity.ShopType)item.shopType;
		_imgIcon.spriteName = item.icon;
		_txtNote.text = item.info;
		_UpdateShopByType(_shopType);
	}

	//设置商店入口的状况
	private void _UpdateShopByType(ShopCommodity.ShopType shopType)
	{
		bool isCanOpen = false;
		bool isOpenForever = false;
		// This is the interval since the shop's show time. A value at or under OPEN_SECONDS means
		// the shop is inside its open window.
		int openTime = (int)TimeManager.instance.GetTimeInterval(MysteryShopTimeManager.Instance.GetShowTime(shopType));
		switch (shopType)
		{
		case ShopCommodity.ShopType.SHOP_TYPE_MYSTERY:
			_txtShopName.text = OTManager.Get("shop_name_mystery");
			// Permanent opening needs both the VIP threshold and the player level. Below the VIP
			// threshold the shop opens only within its window, and still only at that player
			// level.
			if (PlayerManager.me.playerVipLevel >= PlayerManager.instance.showHideShopVipLevel && PlayerManager.me.playerLevel >= PlayerManager.instance.showShopLevel)
			{
				isOpenForever = true;
			}
			else if (openTime <= MysteryShopTimeManager.OPEN_SECONDS && PlayerManager.me.playerLevel >= PlayerManager.instance.showShopLevel)
			{
				isCanOpen = true;
			}
			break;
		case ShopCommodity.ShopType.SHOP_TYPE_BLACK:
			_txtShopName.text = OTManager.Get("shop_name_black");
			if (PlayerManager.me.playerVipLevel >= PlayerManager.instance.showBlackShopVipLevel && PlayerManager.me.playerLevel >= PlayerManager.instance.showShopLevel)
			{
				isOpenForever = true;
			}
			else if (openTime <= MysteryShopTimeManager.OPEN_SECONDS && PlayerManager.me.playerLevel >= PlayerManager.instance.showShopLevel)
			{
				isCanOpen = true;
			}
			break;
		case ShopCommodity.ShopType.SHOP_TYPE_INTERSTELLAR_LOTTERY:
			_txtShopName.text = OTManager.Get("shop_name_interstellar");
			// The lottery has no VIP or level check, so it can be open only within its window.
			if (openTime <= MysteryShopTimeManager.OPEN_SECONDS)
			{
				isCanOpen = true;
			}
			isOpenForever = false;
			break;
		default:
			_txtShopName.text = string.Empty;
			isCanOpen = false;
			isOpenForever = false;
			break;
		}

		if (isOpenForever)
		{
			_isTimeCountRun = false;
			_txtShopTime.text = OTManager.Get("shop_perpetual_open");
			_imgBg.color = UIUtil.BtnWhite;
			_imgTitleBg.color = UIUtil.BtnWhite;
			_imgIcon.color = UIUtil.BtnWhite;
			_imgIconBg.color = UIUtil.BtnWhite;
			_imgTimeBg.color = UIUtil.BtnWhite;
		}
		else if (isCanOpen)
		{
			// StartCoroutine runs _TimeCount up to its first yield before returning, so the
			// counter is already 1 at that point. Redraws during a running countdown therefore
			// start no second one. In this branch the time text is written by that countdown.
			if (_startTimeCountNum < 1)
			{
				_isTimeCountRun = true;
				StartCoroutine(_TimeCount());
			}
			_imgBg.color = UIUtil.BtnWhite;
			_imgTitleBg.color = UIUtil.BtnWhite;
			_imgIcon.color = UIUtil.BtnWhite;
			_imgIconBg.color = UIUtil.BtnWhite;
			_imgTimeBg.color = UIUtil.BtnWhite;
		}
		else
		{
			_isTimeCountRun = false;
			_txtShopTime.text = OTManager.Get("shop_no_open");
			_imgBg.color = UIUtil.GrayColor;
			_imgTitleBg.color = UIUtil.GrayColor;
			_imgIcon.color = UIUtil.GrayColor;
			_imgIconBg.color = UIUtil.GrayColor;
			_imgTimeBg.color = UIUtil.GrayColor;
		}
	}

	//计时协程
	IEnumerator _TimeCount()
	{
		_startTimeCountNum++;
		// The loop redraws the remaining time every half second until _UpdateShopTime or a closed
		// or permanent state clears the flag.
		while (_isTimeCountRun)
		{
			_UpdateShopTime();
			yield return new WaitForSeconds(.5f);
		}
		// After the countdown ends the entry is drawn again, which shows the closed state, or
		// starts a fresh countdown if the shop is still within its window.
		_UpdateShopByType(_shopType);

		_startTimeCountNum--;
	}
	//更新显示的时间
	private void _UpdateShopTime()
	{
		// The show time is fetched again on each tick, so a change in the manager shows up without
		// restarting the countdown.
		int showTime = MysteryShopTimeManager.Instance.GetShowTime(_shopType);
		int passedTime = (int)TimeManager.instance.GetTimeInterval(showTime);
		if (passedTime <= MysteryShopTimeManager.OPEN_SECONDS)
		{
			// The two texts meet at 60 seconds left, that is when passedTime is 3540.
			if(passedTime < 3540)
			{
				_txtShopTime.text = OTManager.Get("shop_super_left_time1",
				                                      new string[] { TimeManager.instance.ChangeTimeToString(MysteryShopTimeManager.OPEN_SECONDS - passedTime) });
			}
			else
			{
				// Clamped at 0 so that a negative span is never shown.
				int leftTime = Mathf.Max(0, MysteryShopTimeManager.OPEN_SECONDS - passedTime);
				_txtShopTime.text = OTManager.Get("shop_super_left_time2",
					new string[] { TimeManager.instance.ChangeTimeToString(leftTime) });
			}
		}
		else
		{
			// Stopping the loop makes _TimeCount redraw the entry as closed.
			_isTimeCountRun = false;
		}
	}
	private void OnDisable()
	{
		// A coroutine stopped by deactivating the object never reaches the decrement in
		// _TimeCount. Zeroing the count here lets OnEnable start a new countdown.
		_startTimeCountNum = 0;
	}

	private void OnDestroy()
	{
		Pool.GetComponent<UIEventListener>(_imgBg).onClick -= _OnClickShop;
		_data = null;
	}
}
