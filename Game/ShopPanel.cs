/*
 * Drives the shop screen. It wires the close, refresh, boss and previous/next buttons, and it
 * keeps a rotating list of the shop types the player can currently reach. For the selected type it
 * redraws the header, boss sprite, currency display and a two-column goods grid. Changing the type
 * through the ShopType setter or SwitchShop runs _ChangeShopType, which toggles top-bar sections
 * and requests that shop's goods by notification. The grid is drawn only once the panel has opened
 * (_Inited) and server data has arrived (UpdateShop), whichever of the two comes second.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using PureMVC.Interfaces;
using PureMVC.Patterns;

using Basic.Managers;

using NetProtocol;

public class ShopPanel : Panel 
{
	/// <summary>
	/// Sprite names for the boss image, chosen in _ChangeShopType; the black shop reuses the
	/// mystery sprite.
	/// </summary>
	private	const string SHOP_NONE = "shop_head";
	private	const string	SHOP_GUILD	= "shop_head_guild";
	private	const string	SHOP_EXPEDITION	= "shop_head_crusade";
	private	const string	SHOP_PVP	= "shop_head_PVP";
	private	const string	SHOP_MYSTERY = "shop_head_secret";
	
	private Layout_ShopPanel _mLayout;
	/// <summary>
	/// The shop currently shown; _Dispose resets it to the normal shop.
	/// </summary>
	private ShopCommodity.ShopType shopType;
	private bool _isInited;
	/// <summary>
	/// Set once ShopType has been assigned; together with _isInited it gates the town UI push in
	/// _CheckShowTownUIBar.
	/// </summary>
	private bool _isTypeSet;
	/// <summary>
	/// Position of shopType inside _shopTypes, which the previous/next buttons step around.
	/// </summary>
	private int _showTypeIndex;
	/// <summary>
	/// The type captured at init, which the close button restores.
	/// </summary>
	private ShopCommodity.ShopType _startShowType;
	/// <summary>
	/// Normal and PVP start in the list and no code here removes them; expedition, guild, mystery
	/// and black are appended or removed by SwitchShop according to player state.
	/// </summary>
	private List<ShopCommodity.ShopType> _shopTypes = new List<ShopCommodity.ShopType>
	{
		ShopCommodity.ShopType.SHOP_TYPE_NORMAL,
		ShopCommodity.ShopType.SHOP_TYPE_PVP
	};

	private Layout_ShopPanel _layout 
	{ 
		get 
		{
			// Looked up once and cached; every widget property below reads through this.
			if (_mLayout == null) { _mLayout = GetComponent<Layout_ShopPanel>(); }
			return _mLayout;
		} 
	}

	public UIButton btnClose
	{ get { return _layout.btnClose;} }

	public UIButton btnWebClose
	{ get { return _layout.btnWebClose;} }

	public UIButton RefreshBtn
	{ get { return _layout.RefreshBtn;} }

	public UIButton UpBtn
	{ get { return _layout.upBtn;} }

	public UIButton NextBtn
	{ get { return _layout.nextBtn;} }
    
    public PhalanxBox m_PhalanxBox
	{ get { return _layout.m_PhalanxBox;} }

	public UILabel m_lapShopName
	{ get { return _layout.m_lapShopName;} }
	
	public UISprite m_spBoss
	{ get { return _layout.m_spBoss;} }

	public UISprite m_spCurrencyType
	{ get { return _layout.m_spCurrencyType;} }

	public UILabel m_labCurrencyNum
	{ get { return _layout.m_labCurrencyNum;} }

	public UISprite m_spCurrencyBg
	{ get { return _layout.m_spCurrencyBg;} }

	public UILabel m_labUpdateTime
	{ get { return _layout.m_labUpdateTime;} }
	
	public UpdateMystreyShopTime _mystreyShop;
	public UpdateMystreyShopTime m_UpdateMystreyShop
	{
		get 
		{
			if (_mystreyShop == null)
			{
				// Fetched from the panel's own game object on first use, then cached.
				_mystreyShop = Pool.GetComponent<UpdateMystreyShopTime>(gameObject);
			}
			return _mystreyShop;
		}
	}


	public GameObject m_objSpeak
	{ get { return _layout.m_objSpeak;} }

	private ShopBossSpeakControl _bossSpeakControl;
	public ShopBossSpeakControl m_BossSpeakControl
	{
		get
		{
			if(_bossSpeakControl == null)
			{
				// Resolved once through the child named Speak, then cached.
				GameObject goSpeakTalk = UIUtil.GetChildByName<Transform>(gameObject, "Speak", true).gameObject;
				_bossSpeakControl = Pool.GetComponent<ShopBossSpeakControl>(goSpeakTalk);
			}
			return _bossSpeakControl;
		}
	}

	public UIScrollView m_ScrollView
	{ get { return _layout.m_ScrollView; } }

	//初始化Layout.
	protected override void _Init()
	{
		// 关闭按钮
		Pool.GetComponent<UIEventListener>(btnClose).onClick += _OnClickBtnClose;
		// 刷新按钮
		Pool.GetComponent<UIEventListener>(RefreshBtn).onClick += _OnRefresh;
		// BOSS
		Pool.GetComponent<UIEventListener>(m_spBoss).onClick += _OnClickBoss;
        // 上一个商店按钮
		Pool.GetComponent<UIEventListener>(UpBtn).onClick += _OnClickUpBtn;
        // 下一个商店按钮
        Pool.GetComponent<UIEventListener>(NextBtn).onClick += _OnClickNextBtn;

		// The goods list starts from its initial scroll position each time the panel initialises.
		m_ScrollView.ResetPosition();

		_isFirstOpen = true;	
		_isInited = true;

		if (btnWebClose)
		{
			btnWebClose.gameObject.SetActive(false);
		}
		btnClose.gameObject.SetActive(true);

		// Remembers the type set before init so that closing can return to it, and aligns the
		// navigation index with that type.
		_startShowType = shopType;
		_showTypeIndex = GetShopTypeIndex();

	}

	/// <summary>
	/// Linear search for shopType; a type missing from the list yields 0, so navigation then
	/// resumes from the normal shop at the head of the list.
	/// </summary>
	private int GetShopTypeIndex()
	{
		for(int i=0; i<_shopTypes.Count; i++)
		{
			if(_shopTypes[i] == shopType)
			{
				return i;
			}
		}
		return 0;
	}

	private void _OnClickNextBtn(GameObject go)
	{
		// Wraps forward; with 3 types, index 2 becomes (2+1)%3 = 0.
		_showTypeIndex = (_showTypeIndex + 1) % _shopTypes.Count;
		shopType = _shopTypes[_showTypeIndex];
		SwitchShop();
	}
	void AddOrDelShopType(ShopCommodity.ShopType shopT)
	{
		// Availability comes from the time manager; the Contains checks keep the list free of
		// duplicates.
		if(MysteryShopTimeManager.Instance.IsCanOpenShop(shopT))
		{
			if(!_shopTypes.Contains(shopT))
			{
				_shopTypes.Add(shopT);
			}
		}
		else
		{
			if(_shopTypes.Contains(shopT))
			{
				_shopTypes.Remove(shopT);
			}
		}
	}
	void AddOrDelShop(ShopCommodity.ShopType shopT, bool isAdd)
	{
		// Same add-or-remove as above, except that the caller supplies the condition.
		if(isAdd)
		{
			if(!_shopTypes.Contains(shopT))
			{
				_shopTypes.Add(shopT);
			}
		}
		else
		{
			if(_shopTypes.Contains(shopT))
			{
				_shopTypes.Remove(shopT);
			}
		}
	}
	//转场动画播放结束
	IEnumerator OnBecameVisible()
	{
		// Unity runs this message as a coroutine; the one-frame wait delays the top-center
		// notification, which follows the same PVP/expedition/guild rule as SwitchShop.
		yield return null;
		if (shopType == ShopCommodity.ShopType.SHOP_TYPE_PVP || shopType == ShopCommodity.ShopType.SHOP_TYPE_EXPEDITION || shopType == ShopCommodity.ShopType.SHOP_TYPE_GUILD)
		{
			Facade.Instance.SendNotification("HIDE_TOP_CENTER");
		}
		else
		{
			Facade.Instance.SendNotification("SHOW_TOP_CENTER");
		}
	}

	/// <summary>
	/// The index is looked up again before the list is edited, so a removal later in this method
	/// leaves the shown shop unchanged for this call, and again after, for the next clicks.
	/// </summary>
	public void SwitchShop()
	{
		_showTypeIndex = GetShopTypeIndex();
		shopType = _shopTypes[_showTypeIndex];
		// These edits append at the list's end or remove, so the index kept from before can point
		// at a different shop afterwards; it is looked up once more below.
		AddOrDelShop(ShopCommodity.ShopType.SHOP_TYPE_EXPEDITION, PlayerManager.me.playerLevel >= PlayerManager.instance.showExpeditionLevel);
		// The guild shop stays reachable only while the player belongs to a guild.
		AddOrDelShop(ShopCommodity.ShopType.SHOP_TYPE_GUILD, GuildManager.instance.isHaveGuild);
		AddOrDelShopType(ShopCommodity.ShopType.SHOP_TYPE_MYSTERY);
		AddOrDelShopType(ShopCommodity.ShopType.SHOP_TYPE_BLACK);
		_showTypeIndex = GetShopTypeIndex();
		// PVP, expedition and guild shops hide the top-center bar; every other type shows it.
		if (shopType == ShopCommodity.ShopType.SHOP_TYPE_PVP || shopType == ShopCommodity.ShopType.SHOP_TYPE_EXPEDITION || shopType == ShopCommodity.ShopType.SHOP_TYPE_GUILD)
		{
			Facade.Instance.SendNotification("HIDE_TOP_CENTER");
		}
		else
		{
			Facade.Instance.SendNotification("SHOW_TOP_CENTER");
		}
		_ChangeShopType();
	}
	private void _OnClickUpBtn(GameObject go)
	{
		// The C# remainder keeps the sign, so from index 0 this gives -1, which is then wrapped to
		// the last entry; with 4 types, 0 becomes 3.
		_showTypeIndex = (_showTypeIndex - 1 ) % _shopTypes.Count;
		if(_showTypeIndex < 0)
		{
			_showTypeIndex = _shopTypes.Count - 1;
		}

		shopType = _shopTypes[_showTypeIndex];
		SwitchShop();
	}
	
	protected override void _Inited()
	{
        // Marks the panel as open; if server data has already arrived the grid is drawn now,
        // otherwise UpdateShop draws it when the data lands.
        _openShop = true;

		if (_openShop && _getServerDataDone)
		{
			UpdateShop();
		}
		// Captured again after init so that the close-time restore and the navigation index match
		// any type set in between.
		_startShowType = shopType;
		_showTypeIndex = GetShopTypeIndex();
	}


	void _CheckShowTownUIBar()
	{
		if(_isInited && _isTypeSet)
		{
			// Pushes a town UI state for normal, mystery and black shops; _Dispose pops the same
			// state under the same type check.
			if (shopType == ShopCommodity.ShopType.SHOP_TYPE_NORMAL || shopType == ShopCommodity.ShopType.SHOP_TYPE_MYSTERY || shopType == ShopCommodity.ShopType.SHOP_TYPE_BLACK)
			{
				Facade.Instance.SendNotification("PUSH_TOWNUI_STATE", TownUIBase.State.Bar_Menu_DisableTask);
			}
		}
	}


	public ShopCommodity.ShopType ShopType
	{
		get
		{
			return shopType;
		}
		set
		{
			// The shop is reconfigured before the flag is set, and the town UI check runs last so
			// that it sees the flag.
			shopType = value;
			_ChangeShopType();
			_isTypeSet = true;
			_CheckShowTownUIBar();
		}
	}
	private void _ChangeShopType()
	{
		// For normal, mystery and black shops, owning any garbage goods opens the rubbish goods
		// panel.
		if (shopType == ShopCommodity.ShopType.SHOP_TYPE_NORMAL || shopType == ShopCommodity.ShopType.SHOP_TYPE_MYSTERY || shopType == ShopCommodity.ShopType.SHOP_TYPE_BLACK)
		{
			List<ItemGoods> itemList = ItemManager.instance.GetGoodsByType(ItemGoods.GoodsType.GARBAGE);
			if(itemList!= null)
			{
				if(itemList.Count > 0)
				{
					Facade.Instance.SendNotification("SHOW_RUBBISH_GOODS_PANEL");
				}
			}
			else
			{
				Log.Debug("Rubbish List is null");
			}
		}
		// The expedition shop hides the top-right bar; every other type shows it.
		if (shopType == ShopCommodity.ShopType.SHOP_TYPE_EXPEDITION)
		{
			Facade.Instance.SendNotification("HIDE_TOP_RIGHT");
		}
		else
		{
			Facade.Instance.SendNotification("SHOW_TOP_RIGHT");
		}

		// Since && binds tighter than ||, the countdown runs only for a mystery or black shop
		// whose VIP threshold the player is below; in every other case it is disabled.
		if (shopType == ShopCommodity.ShopType.SHOP_TYPE_MYSTERY && PlayerManager.me.playerVipLevel < PlayerManager.instance.showHideShopVipLevel
			|| shopType == ShopCommodity.ShopType.SHOP_TYPE_BLACK && PlayerManager.me.playerVipLevel < PlayerManager.instance.showBlackShopVipLevel)
		{
			m_UpdateMystreyShop.enabled = true;
			m_UpdateMystreyShop.Init(shopType);
		}
		else
			m_UpdateMystreyShop.enabled = false;
		
		switch (shopType)
		{
		// The mystery and black grids are anchored top-left; all others are centered.
		case ShopCommodity.ShopType.SHOP_TYPE_PVP:
            m_spBoss.spriteName = SHOP_PVP;
			m_ScrollView.contentPivot = UIWidget.Pivot.Center;
			break ;
		case ShopCommodity.ShopType.SHOP_TYPE_EXPEDITION:
            m_spBoss.spriteName = SHOP_EXPEDITION;
			m_ScrollView.contentPivot = UIWidget.Pivot.Center;
			break ;
		case ShopCommodity.ShopType.SHOP_TYPE_GUILD:
			m_spBoss.spriteName = SHOP_GUILD;
			m_ScrollView.contentPivot = UIWidget.Pivot.Center;
			break ;
		case ShopCommodity.ShopType.SHOP_TYPE_MYSTERY:
			m_spBoss.spriteName = SHOP_MYSTERY;
			m_ScrollView.contentPivot = UIWidget.Pivot.TopLeft;
			break ;
		case ShopCommodity.ShopType.SHOP_TYPE_BLACK:
			m_spBoss.spriteName = SHOP_MYSTERY;
			m_ScrollView.contentPivot = UIWidget.Pivot.TopLeft;
			break ;
		default:
			m_spBoss.spriteName = SHOP_NONE;
			m_ScrollView.contentPivot = UIWidget.Pivot.Center;
			break ;
		}

		// Resizes the sprite to match its new image.
		m_spBoss.MakePixelPerfect();

		// Goods for the new type are requested by notification, with the type sent as a byte.
		Facade.Instance.SendNotification("REGET_SHOP_COMMODITY_DATA", (byte)shopType);
	}

	private void _OnClickBoss(GameObject go)
	{
		ShowBossSpeaking(ShopBossSpeakManager.SpeakType.NORMAL);
	}

	public void ShowBossSpeaking(ShopBossSpeakManager.SpeakType speakType)
	{
		m_objSpeak.SetActive(true);
		// The last argument tells the speech control whether the player's VIP level reaches the
		// hidden-shop threshold.
		if(PlayerManager.me.playerVipLevel >= PlayerManager.instance.showHideShopVipLevel)
		{
			m_BossSpeakControl.Reset(shopType, speakType, true);
		}
		else
		{
			m_BossSpeakControl.Reset(shopType, speakType, false);
		}
	}

	//关闭界面
	private void _OnClickBtnClose(GameObject go)
	{
		Facade.Instance.SendNotification("HIDE_TOP_CENTER");
		Facade.Instance.SendNotification("HIDE_TOP_RIGHT");
		Audio.PlayClip("Close");

		// Restores the type captured at init before the hide notification goes out.
		shopType = _startShowType;
		Facade.Instance.SendNotification("HIDE_SHOP");
	}

	private void _OnRefresh(GameObject go)
	{
		Audio.PlayClip("Cancle");
		// RefreshNum feeds each price. With 3 refreshes, normal costs 50+3*10 = 80 diamonds, and
		// guild, PVP or expedition costs 10+3*20 = 70 points. Mystery or black costs (3/2+1)*100 =
		// 200 diamonds, where integer division gives counts 2 and 3 the same price.
		int num = ShopGoodsManager.instance.RefreshNum;
		int refreshCost = 0;
		bool costEnough = true;
		ShopCommodity.CurrencyType costType = ShopCommodity.CurrencyType.CURRENCY_TYPE_DIAMOND;
		switch (shopType)
		{
		case ShopCommodity.ShopType.SHOP_TYPE_NORMAL:
			costType = ShopCommodity.CurrencyType.CURRENCY_TYPE_DIAMOND;
			refreshCost = 50 + (num * 10) ;
			break;

		case ShopCommodity.ShopType.SHOP_TYPE_GUILD:
			costType = ShopCommodity.CurrencyType.CURRENCY_TYPE_CONTRIBUTE;
			refreshCost = 10 + (num * 20);
			// Non-diamond balances are compared now, when the dialog is built; the diamond balance
			// is checked only when the player confirms.
			if(refreshCost > PlayerManager.me.playerContribute)
			{
				costEnough = false;
			}
			break;

		case ShopCommodity.ShopType.SHOP_TYPE_PVP:
			costType = ShopCommodity.CurrencyType.CURRENCY_TYPE_PVP_POINTS;
			refreshCost = 10 + (num * 20);
			if (refreshCost > PlayerManager.me.playerPVPPoints)
			{
				costEnough = false;
			}
			break;

		case ShopCommodity.ShopType.SHOP_TYPE_EXPEDITION:
			costType = ShopCommodity.CurrencyType.CURRENCY_TYPE_EXPEDITION_POINTS;
			refreshCost = 10 + (num * 20);
			if (refreshCost > PlayerManager.me.playerExpeditionPoints)
			{
				costEnough = false;
			}
			break;
		case ShopCommodity.ShopType.SHOP_TYPE_MYSTERY:
			costType = ShopCommodity.CurrencyType.CURRENCY_TYPE_DIAMOND;
			refreshCost = (num/2 + 1) * 100 ;
			break;
		case ShopCommodity.ShopType.SHOP_TYPE_BLACK:
			costType = ShopCommodity.CurrencyType.CURRENCY_TYPE_DIAMOND;
			refreshCost = (num/2 + 1) * 100 ;
			break;
		default:
			costType = ShopCommodity.CurrencyType.CURRENCY_TYPE_DIAMOND;
			refreshCost = 50 + (num * 10) ;
			break;
		}
		// The localized prompt takes the price, the currency name and the refresh count as
		// parameters.
		string info = OTManager.Get("shop_refresh",new string[]{
			refreshCost.ToString() ,
			OTManager.Get("shop_base_type_" + (int)costType), 
			num.ToString() });
		Pool.GetUI<Alert>("GUI_Alert").SetAlertInfo(info, () =>
			{
			// Runs on confirm: a diamond shortfall shows the diamond alert, a shortfall in another
			// currency shows a notice, and otherwise the refresh notification is sent.
			if (costType == ShopCommodity.CurrencyType.CURRENCY_TYPE_DIAMOND && PlayerManager.me.playerDiamond < refreshCost)
			{
				Pool.GetUI<Alert>("GUI_Alert").ShowDiamondNotEnough(string.Empty);
			}
			else if (!costEnough)
			{
				string notifyStr = OTManager.Get("shop_point_not_enough_refresh", new string[]{
					OTManager.Get("shop_base_type_" + (int)costType)});
				Pool.GetUI<Notify>("GUI_Notify").SetNotify(notifyStr);
			}
			else
			{
				Facade.Instance.SendNotification("REFRESH_SHOP_COMMODITY", (byte)shopType);
			}
				
		}, null);
	}

	//销毁界面
	protected override void _Dispose()
	{
		Pool.GetComponent<UIEventListener>(btnClose).onClick -= _OnClickBtnClose;
		Pool.GetComponent<UIEventListener>(RefreshBtn).onClick -= _OnRefresh;
        Pool.GetComponent<UIEventListener>(UpBtn).onClick -= _OnClickUpBtn;
        Pool.GetComponent<UIEventListener>(NextBtn).onClick -= _OnClickNextBtn;
        Pool.GetComponent<UIEventListener>(m_spBoss).onClick -= _OnClickBoss;

		// Pops the town UI state pushed in _CheckShowTownUIBar.
		if (shopType == ShopCommodity.ShopType.SHOP_TYPE_NORMAL || shopType == ShopCommodity.ShopType.SHOP_TYPE_MYSTERY || shopType == ShopCommodity.ShopType.SHOP_TYPE_BLACK)
		{
			Facade.Instance.SendNotification("POP_TOWNUI_STATE", TownUIBase.State.Bar_Menu_DisableTask);
		}

        // Clears the flags so that the next opening again waits for both init and server data.
        _openShop = false;
        _getServerDataDone = false;
		_isFirstOpen = false;
		_isInited = false;
		shopType = ShopCommodity.ShopType.SHOP_TYPE_NORMAL;
	}

	private bool _isFirstOpen;
	private bool _openShop;
	private bool _getServerDataDone;
	/// <summary>
	/// Called when server data arrives; it records the arrival and draws only if the panel has
	/// already opened.
	/// </summary>
	public void UpdateShop()
	{
        _getServerDataDone = true;
        if (!_openShop)
        {
            return;
        }


		// _Init sets this flag, so the boss speaks on the first draw after each init.
		if (_isFirstOpen)
		{
			ShowBossSpeaking(ShopBossSpeakManager.SpeakType.NORMAL);
			_isFirstOpen = false;
		}

		// The header shows the currency and balance for PVP, expedition and guild shops; other
		// types hide the currency display.
		switch (shopType)
		{
		case ShopCommodity.ShopType.SHOP_TYPE_PVP:
			m_spCurrencyType.spriteName = "Point";
			m_labCurrencyNum.text = PlayerManager.me.playerPVPPoints.ToString();
			m_spCurrencyBg.gameObject.SetActive(true);
			m_lapShopName.text = OTManager.Get("shop_name_pvp");
			break;
		case ShopCommodity.ShopType.SHOP_TYPE_EXPEDITION:
			m_spCurrencyType.spriteName = "80";
			m_labCurrencyNum.text = PlayerManager.me.playerExpeditionPoints.ToString();
			m_spCurrencyBg.gameObject.SetActive(true);
			m_lapShopName.text = OTManager.Get("shop_name_expedition");
			break;
		case ShopCommodity.ShopType.SHOP_TYPE_GUILD:
			m_spCurrencyType.spriteName = "1081";
			m_labCurrencyNum.text = PlayerManager.me.playerContribute.ToString();
			m_spCurrencyBg.gameObject.SetActive(true);
			m_lapShopName.text = OTManager.Get("shop_name_guild");
			break;
		case ShopCommodity.ShopType.SHOP_TYPE_MYSTERY:
			m_spCurrencyBg.gameObject.SetActive(false);
			m_spCurrencyType.spriteName = string.Empty;
			m_labCurrencyNum.text = string.Empty;
			m_lapShopName.text = OTManager.Get("shop_name_mystery");
			break;
		case ShopCommodity.ShopType.SHOP_TYPE_BLACK:
			m_spCurrencyBg.gameObject.SetActive(false);
			m_spCurrencyType.spriteName = string.Empty;
			m_labCurrencyNum.text = string.Empty;
			m_lapShopName.text = OTManager.Get("shop_name_black");
			break;
		default:
			m_spCurrencyBg.gameObject.SetActive(false);
			m_spCurrencyType.spriteName = string.Empty;
			m_labCurrencyNum.text = string.Empty;
			m_lapShopName.text = OTManager.Get("shop_name_normal");
			break;
		}

		int refreshHour = ShopGoodsManager.instance.UpdateTime;
		int nowHour = TimeManager.instance.GetNowTime().Hour;
		// With a refresh hour of 21, the today text is used at hour 9, and the tomorrow text at
		// hour 21 or later.
		if (nowHour < refreshHour)
		{
			m_labUpdateTime.text = OTManager.Get("shop_today_next_refresh_time",
				new string[]{refreshHour.ToString()} );
		}
		else
		{
			m_labUpdateTime.text = OTManager.Get("shop_tomorrow_next_refresh_time",
				new string[]{refreshHour.ToString()} );
		}
		List<ShopCommodityItem> shopGoodsList = ShopGoodsManager.instance.GetShopGoodsList(shopType);
		if(shopGoodsList == null)
		{
			Log.Debug("===========================================");
			// A shop type without goods from the server is drawn empty.
			shopGoodsList = new List<ShopCommodityItem>();
		}
		// The grid has two columns, so an odd count needs an extra row; 5 goods give 5/2+1 = 3
		// rows, and 4 give 2.
		int rowCount = 0;
		if(shopGoodsList.Count%2 == 0)
		{
			rowCount = shopGoodsList.Count / 2;
		}else
		{	
			rowCount = shopGoodsList.Count / 2 + 1;
		}
		m_PhalanxBox.Reset(2, rowCount, shopGoodsList.Count);
		// Each cell receives the goods entry with the same index, plus a back reference to this
		// panel.
		for (int i = 0; i < m_PhalanxBox.items.Count; i ++)
		{
			CommodityItem item = Pool.GetComponent<CommodityItem>(m_PhalanxBox.items[i]);
			item.ItemData = shopGoodsList[i];
			item.parent = this;
		}

	}
}
