/*
 * Drives one reward drop in battle. Drop either credits the reward to DotaProxy at once, when the
 * match is paused for a QTE, or registers it in a shared static list and animates the fall. Goods
 * become clickable after falling; gold bounces dropCount times through DropAgain and then picks
 * itself up. _PickUp may fill the goods icon from the proxy's reward list, then _DoDisappear flies
 * the drop to pickedUpPos, credits the counters, unregisters it and recycles it. The static
 * helpers act on every registered drop, and _pickedItemCount is shared across drops and reset only
 * by RemoveAll.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PureMVC.Patterns;


/// <summary>
/// One dropped reward: it bounces out, waits to be clicked or auto-collected, flies to pickedUpPos,
/// adds to the battle totals, then returns to the pool.
/// </summary>
public class ItemRewardDroper : MonoBehaviour
{
	/// <summary>
	/// Margin kept between a landing x and each side border.
	/// </summary>
	const int DEFAULT_WIDTH = 70;
	#region data
	Layout_ItemRewardDroper _mLayout;
	Layout_ItemRewardDroper _layout{get{ if(_mLayout==null) _mLayout=GetComponent<Layout_ItemRewardDroper>(); return _mLayout; }}

	public int rewardCount;
	public PickUpType type;
	/// <summary>
	/// 叠放时偏移银子的数量
	/// </summary>
	public int shiftCount;

	public Vector3 pickedUpPos;
	#endregion

	#region layout
	public float intervalBetweenPicker {get{return _layout.intervalBetweenPicker;}}
	public float dropTime	{get{return _layout.dropTime;}}
	public float pickupTime	{get{return _layout.pickupTime;}}
	public Vector3 stayOffset	{get{return _layout.stayOffset;}}

	public int paddingRight	{get{return _layout.paddingRight;}}
	public int marginRight	{get{return _layout.marginRight;}}

	public UISprite rewardIcon	{get{return _layout.rewardIcon;}}

	public UISprite imgRewaedGoodsIcon	{get{return _layout.imgRewaedGoodsIcon;}}
	public UISprite imgRewardGoodsBg	{get{return _layout.imgRewardGoodsBg;}}
	public UISprite imgRewardPart	{get{return _layout.imgRewardPart;}}

	public GameObject textureLightObj {get{return _layout.textureLightObj;}}

	public int dropCount {get{return _layout.dropCount;}}//银子只出现一次，物品出现多次
	#endregion


	#region API

	/// <summary>
	/// 抖落
	/// </summary>
	public  void Drop()
	{
		// Goods add one picked item whatever rewardCount is, and gold adds rewardCount. This drop
		// never enters the list, so the static helpers do not see it.
		if(MatchManager.instance.match.isQtePause)	//使用qte加速的前提下生成奖励，则奖品自动捡起对象，增加结算计数
		{
			DotaProxy proxy = Facade.Instance.RetrieveProxy(DotaProxy.NAME) as DotaProxy;
			switch(type)
			{
			case PickUpType.Goods:
				proxy.pickedUpItem ++;
				break;
			case PickUpType.Gold:
				proxy.pickedUpCoin += this.rewardCount;
				break;
			}
			Pool.Recycle(gameObject);
		}else
		{
			// It is registered before animating so PickUpAll and GetPickUpNum see it. Both flags
			// are reset because pooled objects come back with old values.
			_allDroper.Add(this);
			_canPickup = false;
			_isPicking = false;
			StartCoroutine(_DoDrop());
		}
	}

	private IEnumerator  _DoDrop()
	{
		float time = 0;
		Vector3 homePos = transform.localPosition;
		Vector3 toPos = homePos + stayOffset;
		// Target x is random across the area, kept DEFAULT_WIDTH inside each border.
		toPos.x = Random.Range(-rightBorderX + DEFAULT_WIDTH, rightBorderX - DEFAULT_WIDTH);

		Vector3 v = homePos;
		float vy = (toPos.y - homePos.y);
		// y follows homePos.y + a*t², so it reaches toPos.y exactly when t equals dropTime.
		float a = vy / Mathf.Pow(dropTime,2);
		bool isReturn = false;
		
		// Ends the fall early if a pickup flight has begun.
		while(time < dropTime && !_isPicking)
		{
			yield return null;
			time += Time.deltaTime;
			v.x = Mathf.Lerp(homePos.x,toPos.x,time / dropTime);
			v.y = homePos.y + a * Mathf.Pow(time,2);
			transform.localPosition = v;
		}
		
		// Gold is never clickable: it bounces, then is collected on its own.
		_canPickup = type != PickUpType.Gold;
		
		yield return null;

		//银子扔两次
		if (type == PickUpType.Gold) 
		{
			_canPickup = false;
			int count = 0;
			// isReturn is always false here, so every bounce moves to the right.
			StartCoroutine(DropAgain(gameObject, isReturn, count, stayOffset.y));		
		}
	}//Drop


	/// <summary>
	/// Each bounce moves x by half of stayOffset.x over dropTime and lifts y on a sine arc with a
	/// one-second period. The arc height is half the previous one: with stayOffset.y at 40, the
	/// heights are 20, then 10, then 5.
	/// </summary>
	private IEnumerator DropAgain(GameObject go, bool isReturn, int count, float y)
	{
		count += 1;
		float time = 0;
		Vector3 homePos = Vector3.zero;
		Vector3 toPos = Vector3.zero;
		Vector3 v = Vector3.zero;
	
		toPos = go.transform.localPosition;
		toPos.x += (isReturn ? -0.5f : 0.5f) * this.stayOffset.x;
		float d = Vector3.Distance(go.transform.localPosition, toPos);
		homePos = go.transform.localPosition;
		Vector3 mid = homePos;
		mid.x += (isReturn ? -0.5f : 0.5f) * d;
		mid.y = 0.5f * (Mathf.Abs(y));
		v = homePos;

		time = 0;
		while(time < dropTime)
		{
			yield return null;
			time += Time.deltaTime;
			v.x = Mathf.Lerp(homePos.x,toPos.x,time / dropTime);
			v.y = homePos.y + Mathf.Sin(2 * 3.1415926f * time) * mid.y;
			
			go.transform.localPosition = v;
		}

		// Recurses until count reaches dropCount, e.g. three bounces for 3, and only one if
		// dropCount is 1 or less. The auto pickup then starts with no delay.
		if (count < this.dropCount)
		{
			yield return StartCoroutine(DropAgain(go, isReturn, count, mid.y));	
		}
		else 
		{
			_PickUp();
		}
	}//DropAgain



	#region drop

	void OnClick()
	{

		// The flag is cleared before picking up, so a second click during the flight does nothing.
		if(_canPickup)
		{
			_canPickup = false;
			_PickUp(false);
		}
	}
	
	/// <summary>
	/// 所有count个随机掉落
	/// </summary>
	static List<ItemRewardDroper> _allDroper = new List<ItemRewardDroper>();
	public static void PickUpAll()
	{
		// Picks up only drops that are currently clickable. The delay uses the list index i, so
		// skipped entries still widen the stagger.
		for(int i=0; i< _allDroper.Count; ++i)
		{
			if(_allDroper[i]._canPickup)
			{
				_allDroper[i]._canPickup = false;
				_allDroper[i]._PickUp(true,i);
			}
		}
	}
	/// <summary>
	/// 得到需要捡起来的个数
	/// </summary>
	/// <returns></returns>
	public static int GetPickUpNum()
	{
		// Counts the same clickable drops that PickUpAll would take.
		int count = 0;
		for(int i=0; i< _allDroper.Count; ++i)
		{
			if(_allDroper[i]._canPickup)
			{
				++count;
			}
		}
		return count;
	}
	/// <summary>
	/// 如果不是自动捡起则播放捡起动画
	/// 之后删除
	/// </summary>
	void _PickUp(bool IsAutoPickUp = true,int index = 0)
	{
		// On a manual goods pick, this walks the reward list and sums the counts of type 3 entries
		// until the sum passes _pickedItemCount, taking the last item id seen. Example with [type
		// 3 ×2 id A, type 1, type 3 ×1 id B]: at count 0 it picks A, and at count 2 it picks B.
		DotaProxy proxy = Facade.Instance.RetrieveProxy(DotaProxy.NAME) as DotaProxy;
		switch(type)
		{
		case PickUpType.Goods:
			if(!IsAutoPickUp && rewardIcon != null)
			{
				rewardIcon.gameObject.SetActive(false);

				// Walking past the end of the rewards throws; the catch logs it and the icon stays
				// hidden.
				try {
					int itemId = 0;
					int j = 0;
					int i = 0;
					while(i <= _pickedItemCount)
					{
						if(proxy.data.rewards[j].type == 3)
						{
							i += proxy.data.rewards[j].count;
							itemId = proxy.data.rewards[j].item_id;
						}
						
						j ++;
					}
						
					if (itemId > 0) 
					{
						// Advances only when an item was found, so the next manual pick reads
						// further along the rewards.
						_pickedItemCount ++;
						
						GoodsEntity itemData = ItemManager.instance.GetGoodsEntity(itemId);
						
						imgRewardGoodsBg.gameObject.SetActive(true);
						imgRewaedGoodsIcon.gameObject.SetActive(true);
						
						if(string.IsNullOrEmpty(itemData.part) == false)
						{
							UIUtil.SetChipSprite(imgRewaedGoodsIcon,imgRewardGoodsBg,itemData.icon,itemData.quality);
			
							imgRewardPart.gameObject.SetActive(true);
							imgRewardPart.spriteName = itemData.part;
						}else 
						{
							imgRewaedGoodsIcon.spriteName = itemData.icon;
							imgRewardGoodsBg.spriteName = ItemManager.instance.GetGradeFrame(itemData.quality);
							imgRewardPart.gameObject.SetActive(false);
						}
					}
				}catch(System.Exception e)
				{
					Log.Debug("_PickUp" + e.ToString());
				}
			}
			break;
		case PickUpType.Gold:
			break;
		}
		
		// Auto pickups from PickUpAll are staggered by index × intervalBetweenPicker; other calls
		// start at once.
		StartCoroutine(_DoDisappear(index * intervalBetweenPicker));
	}//_PickUp


	
	private IEnumerator _DoDisappear(float delay = 0)
	{
		if(delay > 0){
			yield return new WaitForSeconds(delay);
		}
		
		
		// Setting this stops a fall that is still running in _DoDrop.
		_isPicking = true;
		
		yield return null;
		
		float time = 0;
		Vector3 homePos = transform.localPosition;
		Vector3 toPos = pickedUpPos;
		while(time < pickupTime)
		{
			yield return null;
			time += Time.deltaTime;
			transform.localPosition = Vector3.Lerp(homePos,toPos,time / pickupTime);
			// Scale eases from the current scale each frame, so it nears half size faster than a
			// straight lerp.
			transform.localScale = Vector3.Lerp(transform.localScale,Vector3.one * 0.5f,time / pickupTime);
		}


		_isPicking = false;

		DotaProxy proxy = Facade.Instance.RetrieveProxy(DotaProxy.NAME) as DotaProxy;
		// Credits the counters the same way as the QTE branch of Drop, and only after the flight
		// ends.
		switch(type)
		{
		case PickUpType.Goods:
			proxy.pickedUpItem ++;
			break;
		case PickUpType.Gold:
			proxy.pickedUpCoin += this.rewardCount;
			break;
		}
		_allDroper.Remove(this);
		Pool.Recycle(gameObject);
	}
	
	public static void RemoveAll()
	{
		// Walks backwards so RemoveAt does not skip entries. These drops are recycled without
		// being credited.
		for(int i=_allDroper.Count -1; i >=0; --i)
		{
			Pool.Recycle(_allDroper[i].gameObject);
			_allDroper.RemoveAt(i);
		}
		
		_pickedItemCount = 0;
	}
	//qte结束时，把场景上强制掉落物出现的，未被拾取的的掉落物强制删除
	public static void QteRemoveAll()
	{
		Log.Debug("------------------- Qte Remove all !!!!");
		// Unlike RemoveAll, this credits every remaining drop before recycling it, and it leaves
		// _pickedItemCount unchanged.
		DotaProxy proxy = Facade.Instance.RetrieveProxy(DotaProxy.NAME) as DotaProxy;
		for(int i = _allDroper.Count -1; i >=0; --i)
		{
			switch(_allDroper[i].type)
			{
			case PickUpType.Goods:
				proxy.pickedUpItem ++;
				break;
			case PickUpType.Gold:
				proxy.pickedUpCoin += _allDroper[i].rewardCount;
				break;
			}
			Log.Debug("---------------- Qte remove " + _allDroper[i].gameObject.name);
			Pool.Recycle(_allDroper[i].gameObject);
			_allDroper.RemoveAt(i);
		}
	}

	void OnDestroy()
	{
		// Stops the static list from keeping a destroyed drop.
		_allDroper.Remove(this);
	}
	#endregion

	#endregion

	#region MonoBehaviour

	bool _canPickup;
	bool _isPicking;
	/// <summary>
	/// Half-width of the landing area, used with DEFAULT_WIDTH to pick the drop x.
	/// </summary>
	public float rightBorderX;

	// 捡现如果已经捡起了指定物品数量，之后的捡取的是银子
	private static int _pickedItemCount = 0;
	void Update()
	{
		if(textureLightObj != null)
		{
			// Spins the light by 5 degrees per frame around world forward, so the speed follows
			// the frame rate.
			textureLightObj.transform.Rotate(Vector3.forward * 5, Space.World);
		}
	}
	#endregion
}
