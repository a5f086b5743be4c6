// WipeRewardInfo.cs
using UnityEngine;

public class WipeRewardInfo : Panel {
	
	Layout_WipeRewardInfo _mLayout;
	
	Layout_WipeRewardInfo _layout
	{
		get
		{
			if(_mLayout == null)
			{
				_mLayout = GetComponent<Layout_WipeRewardInfo>();
			}
			return _mLayout;
		}
	}
	
	public UILabel txtItemName	{get{return _layout.txtItemName;}}
	public UISprite pngItemIcon	{get{return _layout.pngItemIcon;}}
	public UISprite pngItemGrade	{get{return _layout.pngItemGrade;}}
	public UILabel txtItemDes	{get{return _layout.txtItemDes;}}
	public UILabel txtItemPrice	{get{return _layout.txtItemPrice;}}

	public UISprite imgPart {get{return _layout.imgPart;}}

	#region Repeater
	protected override void _Init()
	{
		// Each _Init attaches the mask click and each _Dispose removes it, so a mask click closes
		// the panel.
		if(Mask != null)
		{
			Pool.GetComponent<UIEventListener>(Mask).onClick += _OnMaskClick;
		}
	}
	
	protected override void _Dispose()
	{
		if(Mask != null)
		{
			Pool.GetComponent<UIEventListener>(Mask).onClick -= _OnMaskClick;
		}
	}
	#endregion

	private void _OnMaskClick(GameObject go)
	{
		ToClosePanel();
	}

	public void UpdateWipeRewardInfo(GoodsEntity rewardInfo)
	{
		// A null entry is only logged; the panel keeps whatever it showed before.
		if(null == rewardInfo)
		{
			Log.Debug("rewardInfo为空");
			return;
		}
		// Items of type 7 show a description built from their properties by id instead of desc1.
		if(rewardInfo.type == 7)
		{
			txtItemDes.text = ItemManager.instance.ParsePropertiesString(rewardInfo.id);		
		}else
		{
			txtItemDes.text = rewardInfo.desc1;		
		}

		txtItemName.text = rewardInfo.goods_name;
		txtItemPrice.text = rewardInfo.sell_price.ToString();

		// The part badge is hidden first so a reused panel does not keep the last item's badge;
		// only part items turn it back on.
		if(null != imgPart) imgPart.gameObject.SetActive(false);
			
		if(string.IsNullOrEmpty(rewardInfo.part) == false)
		{
			UIUtil.SetChipSprite(pngItemIcon,pngItemGrade,rewardInfo.icon,rewardInfo.quality);
			
			if(null != imgPart)
			{
				imgPart.gameObject.SetActive(true);
				imgPart.spriteName = rewardInfo.part;
			}
		}else 
		{
			// Items with no part show the plain icon with a quality frame from ItemManager.
			pngItemIcon.spriteName = rewardInfo.icon;
			pngItemGrade.spriteName = ItemManager.instance.GetGradeFrame(rewardInfo.quality);
		}
	}//UpdateWipeRewardInfo
}
