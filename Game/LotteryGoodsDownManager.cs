/*
 * Keeps the result of the most recent lottery purchase: the items received, the lottery id, and
 * the hero ids sent with it, which IsInOldTeam checks. UpdateData clears and refills both lists
 * from a BuyLotteryGoodsResult. Callers holding downGoodsList or oldHeroTeam therefore see each
 * new result. The single instance is created on first access through Instance.
 */
using UnityEngine;
using System.Collections.Generic;

public class LotteryGoodsDownManager
{
    private int _iLotteryId;
    private List<NetProtocol.lotteryItem> _downGoodsList = new List<NetProtocol.lotteryItem>();
    public List<int> oldHeroTeam = new List<int>();
	
	private LotteryGoodsDownManager()
	{
	}
	
	private static LotteryGoodsDownManager _instance = null;
	public static LotteryGoodsDownManager Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new LotteryGoodsDownManager();
			}
			return _instance;
		}
	}

    public void UpdateData(NetProtocol.BuyLotteryGoodsResult down)
    { 
        // Cleared in place rather than replaced, so references taken through the getters stay
        // current.
        _downGoodsList.Clear();
        oldHeroTeam.Clear();
        int nNum = down.Item.Length;
        for (int i = 0; i < nNum; ++i)
        {
            _downGoodsList.Add(down.Item[i]);
        }
        nNum = down.hero.Length;
        for (int i = 0; i < nNum; ++i)
        {
            oldHeroTeam.Add(down.hero[i].heroId);
        }
        
        // Set last, after both lists are filled.
        _iLotteryId = down.lotteryId;
    }

    public List<NetProtocol.lotteryItem> downGoodsList
    {
        get { return this._downGoodsList; }
    }

    public int LotteryId
    {
        get{return _iLotteryId;}
    }


    // 某个Id的英雄是否为老佣兵
    public bool IsInOldTeam(int heroId)
    {
        return oldHeroTeam.Contains(heroId);
    }

    // 某个Id的英雄是否为引导英雄
    public bool IsGuideHero(int heroId)
    {
        for (int i = 0; i < TPLManager.instance.guideHeroIdTplItems.Length; i++)
        {
            // Guide heroes are matched through the goods template: each guide entry's id is looked
            // up as goods and its subtype is compared with heroId. Every guide id must have a
            // goods template row.
            if (heroId == ItemManager.instance.GetGoodsEntity(TPLManager.instance.guideHeroIdTplItems[i].id).subtype)
            {
                return true;
            }
        }

        return false;
    }
}
