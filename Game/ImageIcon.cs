// ImageIcon.cs
using UnityEngine;

public class ImageIcon : MonoBehaviour {
	
	Layout_ImageIcon _mLayout;

	Layout_ImageIcon _layout
	{
		get
		{
			if(_mLayout == null)
			{
				_mLayout = GetComponent<Layout_ImageIcon>();
			}
			return _mLayout;
		}
	}
	#region Layout
	public UISprite imgIcon	{get{return _layout.imgIcon;}}
	public UILabel txtCount	{get{return _layout.txtCount;}}
	public UISprite imgGrade	{get{return _layout.imgGrade;}}
	public UISprite imgPart {get{return _layout.imgPart;}}
	public UISprite isCan{get{return _layout.isCan;}}
	#endregion


	private GoodsEntity itemInfo;

	private GameObject _panel;
	private BoxCollider _collider;

	void Update()
	{
		// Any left-button release anywhere closes the tips panel, including one that did not start
		// on this icon.
		if(Input.GetMouseButtonUp(0)){
			_CloseTipsPanel();
		}
		
	}

	#region API
	public void UpdateContent(int itemId, int count)
	{
		// The "can equip" mark is hidden first, then shown if any mercenary has an item with this
		// id in slots 0..5 that is not yet enabled. Once shown, later matches keep it shown.
		if(null != isCan)
		{
			isCan.gameObject.SetActive(false);
			for(int i=0; i<HeroManager.instance._mercenaries.Count; ++i)
			{
				for(int j=0; j<6; ++j)
				{
					if( ItemManager.instance.IfHasEquipment(HeroManager.instance._mercenaries[i].tplID, j) )
					{
						if( itemId == ItemManager.instance.GetEquipmentGoodsId( HeroManager.instance._mercenaries[i], j) )
						{
							if( HeroManager.instance._mercenaries[i].equips[j].dynamicData.isEnabled == false )
							{
								isCan.gameObject.SetActive(true);
							}
						}
					}
				}
			}
		}

		// Kept for the press handler, which fills the info panel from it.
		itemInfo = ItemManager.instance.GetGoodsEntity(itemId);

		if(null != itemInfo)
		{
			if(null != imgPart) imgPart.gameObject.SetActive(false);
			
			// Items with a part name use the chip sprite helper plus the part badge; the rest use
			// a sliced icon and a quality frame.
			if(string.IsNullOrEmpty(itemInfo.part) == false)
			{
				UIUtil.SetChipSprite(imgIcon,imgGrade,itemInfo.icon,itemInfo.quality);
			
				if(null != imgPart)
				{
					imgPart.gameObject.SetActive(true);
					imgPart.spriteName = itemInfo.part;
				}
			}else 
			{
				imgIcon.type = UISprite.Type.Sliced;
				imgIcon.spriteName = itemInfo.icon;
				imgGrade.spriteName = ItemManager.instance.GetGradeFrame(itemInfo.quality);
			}
			
			// The count is hidden for a single item or none.
			if(count>1){
				txtCount.enabled = true;
				txtCount.text = count.ToString();
			}else
				txtCount.enabled = false;
		}
		else
		{
			Debug.LogError("未找到物品，物品ID为:" + itemId);
		}
	}
	#endregion



	/// <summary>
	/// Subscribed on enable and removed on both disable and destroy; removing a handler that is not
	/// attached leaves the delegate unchanged.
	/// </summary>
	void OnEnable()
	{
		Pool.GetComponent<UIEventListener>(gameObject).onPress += _OnItemPress;
	}
	private void _OnItemPress(GameObject go, bool state)
	{
		// While held, this fetches or reuses the pooled info panel, fills it from itemInfo and
		// turns off the panel's first child BoxCollider. Release goes through _CloseTipsPanel.
		if (state)
		{
			if(itemInfo != null)
			{
				if(null == _panel)
				{
					_panel = Pool.GetUI("GUI_WipeRewardItemInfoPanel");	
				}
				_panel.GetComponent<WipeRewardInfo>().UpdateWipeRewardInfo(itemInfo);
			}

			if(null != _panel)
			{
				_collider = _panel.GetComponentInChildren<BoxCollider>();
				if(null != _collider)
				{
					_collider.enabled = false;	
				}
			}
		}
		else
		{
			_CloseTipsPanel();
		}
	}
	private void _CloseTipsPanel()
	{
		// Recycles the panel and turns its collider back on, so a later press starts from a fresh
		// panel.
		if(null != _panel)
		{
			Pool.Recycle(_panel);
			_panel = null;
		}
		
		if(null != _collider)
		{
			_collider.enabled = true;
			_collider =null;
		}
	}
	void OnDestroy()
	{
		Pool.GetComponent<UIEventListener>(gameObject).onPress -= _OnItemPress;
	}
	void OnDisable()
	{
		Pool.GetComponent<UIEventListener>(gameObject).onPress -= _OnItemPress;
	}
}
