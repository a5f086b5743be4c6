/*
 * Shows a hero portrait tile with level, star row, portrait, grade frame and mercenary badge,
 * reading every widget through a sibling layout component that is looked up once and cached. Each
 * UpdateContent overload with stats ends in the five-argument version; the HeroDynamicData
 * overload also keeps that data so pressing the tile can fill a detail panel. When the layout
 * allows clicks, _Init attaches the press handler and _Dispose detaches it. Awake records the star
 * row's starting x so each update centres the stars from that fixed point.
 */
using UnityEngine;
using PureMVC.Patterns;

public class HeroPhoto : Repeater
{
	Layout_HeroPhoto _mLayout;
	Layout_HeroPhoto _layout{get{ if(_mLayout==null) _mLayout=GetComponent<Layout_HeroPhoto>(); return _mLayout; }}

	public UISprite imgFrame {get{return _layout.imgFrame;}}
	public UILabel txtLevel	{get{return _layout.txtLevel;}}
	public Phalanx phxStar	{get{return _layout.phxStar;}}
	public UISprite imgPhoto{get{return _layout.imgPhoto;}}
	public bool canClick {get{return _layout.canClick;}}
	public UILabel txtGrade{get{return _layout.txtGrade;}}
	public UISprite imgMercenary{get{return _layout.imgMercenary;}}

	/// <summary>
	/// Star row x taken in Awake, cut to an int, and used as the centre for every later star
	/// layout.
	/// </summary>
	int _orgPhxStarX;

	#region MonoBehaviour
	void Awake()
	{
		if(phxStar != null)
		{
			_orgPhxStarX = (int)phxStar.transform.localPosition.x;
		}
	}
	#endregion
	#region Repeater
	protected override void _Init()
	{
		if(canClick)
		{
			// Attached here and removed in _Dispose, so one Init/Dispose cycle leaves at most this
			// one subscription on a reused tile.
			Pool.GetComponent<UIEventListener>(gameObject).onPress += _OnEnemyItemPress;
		}
	}
	protected override void _Dispose()
	{
		if(canClick)
		{
			Pool.GetComponent<UIEventListener>(gameObject).onPress -= _OnEnemyItemPress;
		}
		base._Dispose ();
	}
	#endregion
	
	#region Event
	/// <summary>
	/// On press, the panel is fetched from the pool only when hero data was stored, and it is
	/// reused while held. Its first child BoxCollider is turned off while it is shown. On release,
	/// the panel is recycled and that collider is turned back on.
	/// </summary>
	private void _OnEnemyItemPress(GameObject go, bool state)
	{
		if (state)
		{
			if(_heroData != null)
			{
				if(null == _panel)
				{
					_panel = Pool.GetUI("GUI_EnemyDetailedInfoPanel");	
				}
				_panel.GetComponent<EnemyDetailedInfoItem>().UpdateEnemyDetailedInfoItem(_heroData);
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
	}
	#endregion
	
	#region API
	public void UpdateContent(HeroData hero)
	{
		// Mercenary status comes from the runtime type of the hero object, not from a flag.
		bool isMercenary = hero is GuildMercenaryData;
		UpdateContent(hero.dynamicData.level, hero.dynamicData.star, hero.dynamicData.grade, hero.icon,isMercenary);
	}
	public void UpdateContent(int level, int star, int grade, string icon, bool isMercenary = false)
	{
		// A level of 0 or less leaves the label text unchanged; the three-argument overload passes
		// 0 for exactly this.
		if (txtLevel != null && level > 0)
		{
			txtLevel.text = level.ToString();
		}
		imgPhoto.spriteName = icon;
		phxStar.Reset(1,star,star);
		Vector3 p = phxStar.transform.localPosition;
		// Centres the stars on the recorded x. With spacing 30 and 3 stars, x = org - 30*2/2 = org
		// - 30; with one star it stays at org.
		p.x = _orgPhxStarX - phxStar.spacing * (star-1) / 2;
		phxStar.transform.localPosition = p;
		// The grade colour is padded to two digits: a colour that prints as 3 gives the sprite
		// name bg_h03.
		imgFrame.spriteName = "bg_h"+HeroManager.instance.GetHeroGradeColor(grade).ToString().PadLeft(2,'0');
		txtGrade.text = string.Empty;
		if(imgMercenary != null)
		{
			if(isMercenary == true)
				imgMercenary.gameObject.SetActive(true);
			else
				imgMercenary.gameObject.SetActive(false);
		}
	}

	public void UpdateContent(int star, int grade, string icon)
	{
		UpdateContent(0, star, grade, icon);
	}

	public void UpdateContent(string icon)
	{
		imgPhoto.spriteName = icon;
	}

	/// <summary>
	/// Only the HeroDynamicData overload sets this. It stays set after the other overloads are
	/// called, so a later press still shows the last stored hero.
	/// </summary>
	HeroDynamicData _heroData;
	public void UpdateContent(HeroDynamicData enemy)
	{
		_heroData = enemy;
		// The icon comes from the hero template found by tplID, because the dynamic data carries
		// no icon.
		UpdateContent(enemy.level, enemy.star, enemy.grade, HeroManager.instance.GetAllHeroByPetid(enemy.tplID).icon.ToString());
	}
	#endregion
	
	#region Method
	GameObject _panel;
	BoxCollider _collider;
	#endregion
}
