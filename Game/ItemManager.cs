/*
 * Tracks the player's backpack goods and answers item, forging and display questions from the
 * goods, equipment and color templates. Init creates the color cache and goods list and subscribes
 * to language changes and to the item-info, backpack-change and forging protocols; Clear removes
 * the same subscriptions. A full item-info response rebuilds the goods list and a backpack change
 * merges per-goods updates; both then dispatch UPDATE_BACKPACK. Forging checks combine the
 * equipment goods id from HeroManager, the coin balance from PlayerManager and a recursive
 * material count that treats missing materials as craftable from held goods.
 */
using UnityEngine;
using System.Collections.Generic;
using Basic.Managers;
using Basic.Net.Protocol;
using Basic;
using NetProtocol;

/// <summary>
/// Class ItemManager.
/// </summary>
public class ItemManager : IManager
{
    /// <summary>
    /// Values 0-4 line up with the five entries of qualityToColor. GetColorFromTpl matches the
    /// value, as a byte, against colorType.
    /// </summary>
    public enum GradeColor
    {
        None = 0,
		White = 1,
		Green = 2,
		Blue = 3,
		Purple = 4
    }
			
	public enum GoodsUseEvent
	{
		COIN = 1,
		PET_EXP = 2,//角色经验
		OPEN_PACKAGE = 3,
        /// <summary>
        /// Has no explicit value, so it takes 4, one past OPEN_PACKAGE.
        /// </summary>
        ADD_PHYSICAL_STRENGTH, //增加体力
	}
    /// <summary>
    ///  星际商店 所需英雄最小星星等级
    /// </summary>
    public const int NEED_HERO_STARS_FOR_INTERPLANETARY_SHOP = 5;

    /// <summary>
    /// 消除物品ID， 该物品 用于消耗洗炼次数
    /// </summary>
    public const int WIPE_GOODS_ID = 99;
    /// <summary>
    /// Backpack contents, one ItemGoods per goodsId. Init replaces it, a full item-info response
    /// clears and refills it, and backpack changes add, update or remove single entries.
    /// </summary>
    private List<ItemGoods> _goods = new List<ItemGoods>();
    public List<ItemGoods> goods
    {
        get
        {
            return _goods;
        }
        private set { _goods = value; }
    }

    public int curEquipPos; //升级装备界面 当前打开的装备的pos值

    /// <summary>
    /// Event name dispatched with this instance as sender once after each successful full or
    /// incremental backpack update.
    /// </summary>
    public const string UPDATE_BACKPACK = "UPDATE_BACKPACK";

    /// <summary>
    /// Created when the class loads, so the constructor check sees it as null only for this first
    /// construction.
    /// </summary>
    private static ItemManager _instance = new ItemManager();
    public static ItemManager instance
    {
        get
        {
            return _instance;
        }
    }

    /// <summary>
    /// Color cache keyed by grade, filled lazily. It is null until Init, so GetGradeColor needs
    /// Init first.
    /// </summary>
    private Dictionary<GradeColor, Color> _colorDic;
    public ItemManager()
    {
        if (_instance != null)
        {
            // Any construction after the singleton exists throws, so instance is the only way to
            // get one.
            throw new UnityException("Error: Please use instance to get ItemManager.");
        }
    }

    /// <summary>
    /// Frame name suffixes indexed by quality 0 to 4. GetGradeFrame(3) gives "bg_h04", and a
    /// quality outside that range throws IndexOutOfRangeException.
    /// </summary>
    string[] qualityToColor = new string[] { "0", "01", "02", "04", "07" };

    public void Init()
    {
        // Running Init again empties the backpack and the color cache until the next item-info
        // response arrives.
        _colorDic = new Dictionary<GradeColor, Color>();
        _goods = new List<ItemGoods>();

        EventManager.AddListener<System.Action>(PlayerManager.instance, "UPDATE_LANGUAGE", _OnLanguageUpdate);
        ProtocolManager.AddListener<PtAction<ItemData>>((int)PTID.PT_GetItem_info, _OnGetItemInfoComplete);
        ProtocolManager.AddListener<PtAction<BackPackChange>>((int)PTID.PT_BackPackChange, _OnBackPackChange);
        ProtocolManager.AddListener<PtAction<EquipmentForgingRsult>>((int)PTID.PT_Forging, _OnForgingComplete);
    }

	public void Clear()
	{
        EventManager.RemoveListener<System.Action>(PlayerManager.instance, "UPDATE_LANGUAGE", _OnLanguageUpdate);
        ProtocolManager.RemoveListener<PtAction<ItemData>>((int)PTID.PT_GetItem_info, _OnGetItemInfoComplete);
        ProtocolManager.RemoveListener<PtAction<BackPackChange>>((int)PTID.PT_BackPackChange, _OnBackPackChange);
        ProtocolManager.RemoveListener<PtAction<EquipmentForgingRsult>>((int)PTID.PT_Forging, _OnForgingComplete);
	}

    /// <summary>
    /// After a language change, rewrites the name and description text on each held goods' entity
    /// from the current language.
    /// </summary>
    private void _OnLanguageUpdate()
    {
        if(_goods == null)
        {
            return;
        }

        foreach(ItemGoods ig in _goods)
        {
            ig.goodsEntity.goods_name = OTManager.Get("cfg_goods_" + ig.goodsEntity.id + "_goods_name");
            ig.goodsEntity.desc1 = OTManager.Get("cfg_goods_" + ig.goodsEntity.id + "_desc1");
        }
    }

    /// <summary>
    /// 获得 消除物品数量值 
    /// </summary>
    /// <returns></returns>
    public int GetWipeGoodsNum()
    {
       return GetGoodsNum(WIPE_GOODS_ID);
    }

    /// <summary>
    /// Among chips with at least num units whose hero (found by the chip's goodsId) has five or
    /// more stars, picks the one with the most units, or null if none qualifies. Example: num 6,
    /// chip A with 8 and chip B with 12, both heroes at 5 stars, returns B.
    /// </summary>
    public ItemGoods GetInterplanetaryShopCostItem(int num)
    {
        ItemGoods goods = null;
        foreach (ItemGoods g in ItemManager.instance.goods)
        {
            if (g.num >= num && g.goodsType == ItemGoods.GoodsType.CHIPS)
            {
                HeroData heroData = HeroManager.instance.GetHeroByPetid(g.goodsId);
                if (heroData != null && heroData.dynamicData.star >= ItemManager.NEED_HERO_STARS_FOR_INTERPLANETARY_SHOP)
                {
                    if (goods == null)
                    {
                        goods = g;
                    }
                    else
                    {
                        // Strictly less, so on equal counts the earlier chip in the list is kept.
                        if (goods.num < g.num)
                        {
                            goods = g;
                        }
                    }
                }
            }
        }

        return goods;
    }

    /// <summary>
    /// 获取指定碎片可强化的装备列表
    /// </summary>
    /// <param name="goodsTplId"></param>
    /// <returns></returns>
    public List<int> GetCanForgingEquipIds(int goodsTplId)
    {
        // Returns a copy of the template's equipment id list, so callers can change it without
        // touching the template. An unknown id gives an empty list.
        GoodsEntity goodsEntity = GetGoodsEntity(goodsTplId);
        if (goodsEntity == null)
        {
            return new List<int>();
        } 
        else
        {
            return new List<int> (goodsEntity.equipments);
        }
    }

    /// <summary>
    /// 强化装备
    /// </summary>
    private void _OnForgingComplete(int errCode, EquipmentForgingRsult down)
    {
        // Only successful responses dispatch. Result 0 raises the success event and any other
        // value raises the failure event.
        if (errCode == (int)SocketErrorCode.SUCCESSFUL)
        {
            if (down.result == 0)
            {
                EventManager.Dispatch(instance, "STRENGTHEN_EQUIPMENT_FORGING_SUCCESS");
            }
            else
            {
                EventManager.Dispatch(instance, "STRENGTHEN_EQUIPMENT_FORGING_FAILED");
            }
        }
    }

    private void _OnBackPackChange(int errCode, BackPackChange down = null)
    {
        if (errCode == (int)SocketErrorCode.SUCCESSFUL)
        {
            // Each entry is merged by goodsId. Goods not yet held are added whatever their count,
            // held goods with a count of zero or less are removed, and the rest are updated in
            // place.
            for (int i = 0; i < down.goodsArray.Length; i++ )
            {
                GoodsArray response = down.goodsArray[i];
                ItemGoods goods = null;
				goods = GetGoods(response.goodsId);
                if (goods == null)
                {
                    goods = new ItemGoods();
                    goods.PackagingGoods(response);
                    this.goods.Add(goods);
                }
                else if (goods != null)
                {
                    if (response.goodsNum <= 0)
                    {
                        this.goods.Remove(goods);
                    }
                    else
                    {
                        goods.PackagingGoods(response);
                    }
                }
            }
            // One dispatch after all entries are merged.
            EventManager.Dispatch(instance, UPDATE_BACKPACK);
        }
        else
        {
            Log.Debug("Error: Get Item Change Information Error.");
        }
    }

    private void _OnGetItemInfoComplete(int errCode, ItemData down = null)
    {
        if (errCode == (int)SocketErrorCode.SUCCESSFUL)
        {
            // A full snapshot replaces the list; a failed response leaves the old contents as they
            // were.
            goods.Clear();
            for (int i = 0; i < down.goodsArray.Length; i++)
            {
                GoodsArray response = down.goodsArray[i];

                // This local shadows the goods property, so this.goods is needed to reach the
                // list.
                ItemGoods goods = new ItemGoods();
                goods.PackagingGoods(response);
                this.goods.Add(goods);
            }
            EventManager.Dispatch(instance, UPDATE_BACKPACK);
        }
        else
        {
            Log.Debug("Error: Get Item Information Error.");
        }
    }

    public GoodsEntity GetGoodsEntity(int id)
    {
        // Linear search of the goods template table. Names and descriptions are written onto the
        // template object itself, so every caller shares one object whose text follows the current
        // language. An unknown id returns null.
        GoodsEntity _goodsEntity = System.Array.Find(TPLManager.instance.goodsTplItems, e => e.id == id);
        if (_goodsEntity == null)
        {
            return null;
        }
        _goodsEntity.goods_name = OTManager.Get("cfg_goods_" + _goodsEntity.id + "_goods_name");
        _goodsEntity.desc1 = OTManager.Get("cfg_goods_" + _goodsEntity.id + "_desc1");
        return _goodsEntity;
    }

    public ItemGoods.GoodsType GetGoodsType(int id)
    {
        GoodsEntity _goodsEntity = GetGoodsEntity(id);
        // id must exist in the goods template, since the entity is used here without a null check.
        return (ItemGoods.GoodsType)_goodsEntity.type;
    }

    public string GetIconFromId(int id)
    {
        GoodsEntity _goodsEntity = GetGoodsEntity(id);
        if (_goodsEntity == null)
        {
            return string.Empty;
        }
        return _goodsEntity.icon;

    }

    public List<ItemGoods> GetGoodsByType(ItemGoods.GoodsType type)
    {
        // FindAll returns a new list, but its items are the same ItemGoods objects held in the
        // backpack.
        return goods.FindAll(e => e.goodsType == type);
    }

    public GoodsEntity[] GetGoodsEntityList(ItemGoods.GoodsType type)
    {
       // Matches on the integer value of type and localizes each match in place before returning
       // the array.
       GoodsEntity[] goodsEntityList = System.Array.FindAll(TPLManager.instance.goodsTplItems, e => e.type == (int)type);
       foreach (GoodsEntity _goodsEntity in goodsEntityList)
       {
           _goodsEntity.goods_name = OTManager.Get("cfg_goods_" + _goodsEntity.id + "_goods_name");
           _goodsEntity.desc1 = OTManager.Get("cfg_goods_" + _goodsEntity.id + "_desc1");
       }
       return goodsEntityList;
    }

    public List<ItemGoods> Goods
    {
        get
        {
            return goods;
        }
    }

    public ItemGoods GetGoods(int id)
    {
        try
        {
            // Returns the first held goods with this id, or null when there is none; an exception
            // during the search also ends in null.
            return this.Goods.Find(delegate(ItemGoods item)
            {
                return item.goodsId == id;
            } );
        }
        catch (System.Exception)
        {
        }
        return null;
    }

    public ushort GetGoodsNum(int TplId)
    {
        ItemGoods tmpItemGoods = this.GetGoods(TplId);
        if(tmpItemGoods == null)
        {
            // Goods not held count as zero.
            return 0;
        }

        return this.GetGoods(TplId).num;
    }

    /// <summary>
    /// 获取强化消耗， 找到该装备的金钱消耗
    /// </summary>
    /// <param name="heroId"></param>
    /// <param name="pos"></param>
    /// <returns></returns>
    public int GetForgingCost(int heroId, int pos)
    {
        // Resolves hero and slot to a goods id, then to its template, then to forgingCost; an
        // unknown template costs 0.
        return GetForgingCost(GetEquipmentGoodsId(heroId, pos));
    }

    public int GetForgingCost(int goodsId)
    {
        return GetForgingCost(GetGoodsEntity(goodsId));
    }

    public int GetForgingCost(GoodsEntity entity)
    {
        if(entity == null)
        {
            return 0;
        }

        return entity.forgingCost;
    }

    /// <summary>
    /// 装备是否为 强化装备
    /// </summary>
    /// <param name="heroId"></param>
    /// <param name="pos"></param>
    /// <returns></returns>
    public bool IsForgingAble(int heroId, int pos)
    {
        GoodsEntity entity = GetGoodsEntity(GetEquipmentGoodsId(heroId, pos));
        return IsForgingAble(entity);
    }

    public bool IsForgingAble(GoodsEntity entity)
    {
        // Equipment counts as forgeable when its template lists at least one forging material.
        return entity != null && entity.forgingMaterials.Length > 0;
    }

    /// <summary>
    /// 物品是否 可强化
    /// </summary>
    /// <param name="heroId"></param>
    /// <param name="pos"></param>
    /// <returns></returns>
    public bool CanForge(int heroId, int pos)
    {
        // Checks run in order and stop at the first false: forgeable, enough coins, enough
        // materials. Grade and level checks are separate calls and are not part of this.
        return IsForgingAble(heroId, pos) && IsForgingCostEnough(heroId, pos) && IsForgingMaterialsEnough(heroId, pos);
    }

    public Dictionary<int, int> GetGoodsIdAndNumDict()
    {
        Dictionary<int, int> goodsTplIdAndNumDict = new Dictionary<int, int>();
        for (int i = 0; i < Goods.Count;i++)
        {
            // Dictionary.Add throws if the list ever holds two goods with the same id.
            goodsTplIdAndNumDict.Add(Goods[i].goodsId, Goods[i].num);
        }
        return goodsTplIdAndNumDict;
    }

    /// <summary>
    /// 装备品阶是否够
    /// </summary>
    /// <param name="heroId"></param>
    /// <param name="pos"></param>
    /// <returns></returns>
    public bool IsForgingGradeEnough(int heroId, int pos)
    {
        EquipData equipData = HeroManager.instance.GetEquipData(heroId, pos);
        HeroData heroData = HeroManager.instance.GetHeroByPetid(heroId);
        // The equipment grade must be below the hero grade. Equipment grade 2 with hero grade 3
        // passes, since 3 is not above 3; with hero grade 2 it fails.
        if(equipData.dynamicData.grade + 1 > heroData.dynamicData.grade)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// 材料是否够
    /// 1. 先判断当前materials 够不够
    /// 2. 当当前物品数量小于材料数量时， 寻找是否有 可以被强化的材料
    /// 3. 再重新计算是否 够
    /// </summary>
    /// <param name="heroId"></param>
    /// <param name="pos"></param>
    /// <returns></returns>
    public bool IsForgingMaterialsEnough(int heroId, int pos)
    {
        // The counts are built fresh on each call because the recursive check subtracts from the
        // dictionary it is given.
        return IsForgingMaterialsEnough(GetGoodsEntity(GetEquipmentGoodsId(heroId, pos)), GetGoodsIdAndNumDict());
    }

    /// <summary>
    /// 检查 当前材料 加上 合成材料是否足够 （递归操作）
    /// </summary>
    /// <param name="entity"></param>
    /// <param name="idAndNumDict">child goods id</param>
    /// <returns></returns>
    public bool IsForgingMaterialsEnough(GoodsEntity entity, Dictionary<int, int> idAndNumDict, int num = 1)
    {
        if (entity == null)
        {
            return false;
        }

        //没配置强化材料则表示不是强化装备
        if (entity.forgingMaterials.Length <= 0)
        {
            return false;
        }

        // Worked example: equipment needs 2 of A, A needs 3 of B, and the player holds 1 A and 4
        // B. For A the need is 2 and the shortfall is 1, so A's count is set to 0 and A is checked
        // with num 1. There B needs 3 with 4 held, the shortfall is 0, B drops to 1 and the result
        // is true. With only 2 B held, B's shortfall is 1, and if B has no forging materials of
        // its own the result is false.
        for (int i = 0; i < entity.forgingMaterials.Length; i++)
        {
            //如果当前物品材料中没有,则整个材料全扣
            //如果当前物品材料存在
            //1.当前物品材料存在，则表示当前物品材料可以作为他自身材料的一部分， 
            //2.并从前物品材料要求数量中扣除 
            int idCanForgingMaterialsCount = !idAndNumDict.ContainsKey(entity.forgingMaterials[i].goodsId) ? num * entity.forgingMaterials[i].num : System.Math.Max(0,
                num * entity.forgingMaterials[i].num - idAndNumDict[entity.forgingMaterials[i].goodsId]);
            // Each material must have a goods template row; its forgingMaterials decides whether a
            // shortfall can be crafted.
            GoodsEntity goodsEntity = instance.GetGoodsEntity(entity.forgingMaterials[i].goodsId); 
            // A shortfall on a material that cannot itself be forged fails the whole check.
            if (idCanForgingMaterialsCount > 0 && goodsEntity.forgingMaterials.Length <= 0)
            {
                return false;
            }
            //不需要继续合成， 扣除多余数量 继续合成
            if (idCanForgingMaterialsCount <= 0)
            {
                // Enough is held, so the full need is subtracted. The counts are shared across all
                // materials and recursion levels, so later materials see less.
                idAndNumDict[entity.forgingMaterials[i].goodsId] = idAndNumDict[entity.forgingMaterials[i].goodsId] - num * entity.forgingMaterials[i].num;
            }
            else
            {
                // A partial holding is used up and only the shortfall is crafted. A material not
                // held at all recurses without touching the dictionary.
                if (idCanForgingMaterialsCount != num * entity.forgingMaterials[i].num)
                {
                    // Held units go toward this need.
                    idAndNumDict[entity.forgingMaterials[i].goodsId] = 0;
                }
                // Recurses on the material with num set to the shortfall, which multiplies every
                // sub-need by it.
                if (!IsForgingMaterialsEnough(goodsEntity,  idAndNumDict, idCanForgingMaterialsCount))
                {
                    return false;
                }
            }
        }
        return true;
    }
    /// <summary>
    /// 获取第一个不足强化材料的id
    /// 
    /// 
    /// </summary>
    /// <param name="entity"></param>
    /// <returns></returns>
    public int GetOneNotEnoughMaterials(GoodsEntity entity)
    {
        if (entity == null)
        {
            return 0;
        }

        //没配置强化材料则表示不是强化装备
        if (entity.forgingMaterials.Length <= 0)
        {
            return 0;
        }

        // Compares only direct materials with held counts and ignores the crafting that the
        // recursive check allows. It returns the first short material id, and returns 0 both when
        // nothing is short and when the entity is null or not forgeable.
        for (int i = 0; i < entity.forgingMaterials.Length; i++ )
        {
            int heldNum = GetGoodsNum(entity.forgingMaterials[i].goodsId);
            if(heldNum < entity.forgingMaterials[i].num)
            {
                return entity.forgingMaterials[i].goodsId;
            }
        }
        return 0;
    }

    public bool IfHasEquipment(int heroId, int pos)
    {
        // The hero is looked up by template id among the mercenaries.
        HeroData heroData = HeroManager.instance.mercenaries.Find(e => e.tplID == heroId);
        return IfHasEquipment(heroData, pos);
    }

    /// <summary>
    /// 检查装备 是否
    /// </summary>
    /// <param name="hero"></param>
    /// <param name="pos"></param>
    /// <returns></returns>
    public bool IfHasEquipment(HeroData hero,  int pos)
    {
        // True when the backpack holds at least one of the goods id for that slot at the hero's
        // current grade index.
        return GetGoodsNum(GetEquipmentGoodsId(hero, pos))  > 0;
    }

    /// <summary>
    /// 强化等级是否足够  1> n-1
    /// </summary>
    /// <param name="heroId"></param>
    /// <param name="pos"></param>
    /// <returns></returns>
    public bool IsForgingLevelEnough(int heroId, int pos)
    {
        EquipData equipData = HeroManager.instance.GetEquipData(heroId, pos);
        Update_heroDown heroData = HeroManager.instance.GetHeroInfo(heroId);
        // The hero's level must reach forginglevel of the equipment's next template; with no next
        // template the result is false.
        if(equipData.nextTpl != null)
        {
            return heroData.level >= equipData.nextTpl.forginglevel;
        }

        return false;
    }


    /// <summary>
    /// 装备强化 金钱是否足够
    /// </summary>
    /// <param name="heroId"></param>
    /// <param name="pos"></param>
    /// <returns></returns>
    public bool IsForgingCostEnough(int heroId, int pos)
    {
        return IsForgingCostEnough(GetEquipmentGoodsId(heroId, pos));
    }

    public bool IsForgingCostEnough(int goodsId)
    {
        // Cost is compared with the current coin balance. An unknown goods id costs 0 and so
        // passes.
        return GetForgingCost(goodsId) <= PlayerManager.me.playerCoin;
    }

    public bool IsForgingCostEnough(GoodsEntity entity)
    {
        return GetForgingCost(entity) <= PlayerManager.me.playerCoin;
    }

    /// <summary>
    /// 获得装备消耗品 goodsId
    /// </summary>
    /// <param name="heroId"></param>
    /// <param name="pos"></param>
    /// <returns></returns>
    public int GetEquipmentGoodsId(int heroId, int pos)
    {
        HeroData heroData = HeroManager.instance.mercenaries.Find(e => e.tplID == heroId);
        return GetEquipmentGoodsId(heroData, pos);
    }

    /// <summary>
    /// 获得装备 goodsId
    /// 取得当前英雄 当前品阶 对应下标
    /// 下标获得当前装备物品 id
    /// </summary>
    /// <param name="hero"></param>
    /// <param name="pos"></param>
    /// <returns></returns>
    public int GetEquipmentGoodsId(HeroData hero, int pos)
    {
        // Each slot lists one goods id per grade; gradeIndex 2 picks the third id in that slot's
        // list.
        return hero.equips[pos].baseEquipID[hero.dynamicData.gradeIndex];
    }

    public string GetGradeFrame(int quality)
    {
        return "bg_h" + qualityToColor[quality];
    }

    /// <summary>
    /// 获得品阶颜色
    /// </summary>
    /// <param name="gradeColor"></param>
    /// <returns></returns>
	public Color GetGradeColor(int gradeColor)
	{	
		// The int is cast to GradeColor without a range check and used as the cache key.
		return GetColorFromTpl((GradeColor)gradeColor);
	}

	private Color GetColorFromTpl(GradeColor gradeColor)
	{
	    if(!_colorDic.ContainsKey(gradeColor))
		{
			// The first request for a grade searches the color template for a row whose colorType
			// equals the grade value, then caches the converted color. The template must contain
			// such a row.
			_colorDic.Add(gradeColor, UIUtil.ChangeBytesToColor(System.Array.Find(TPLManager.instance.colorTplItems, item => item.colorType == (byte)gradeColor).color));
		}
		
		return _colorDic[gradeColor];
	}

    public string ParsePropertiesString(int _goodsId)
    {
        EquipTplItem equipTplItem = HeroManager.instance.GetEquipTpl(_goodsId);
        if(equipTplItem == null)
        {
            return string.Empty;
        }

        // Builds one line per nonzero stat in the fixed order below, as localized name, "+" and
        // value, joined with "\n" and with no leading break. For example, strength 5 and attack 10
        // give the strength name+5, a line break, then the attack name+10. An unknown template or
        // all-zero stats give an empty string.
        string _str = string.Empty;
        //力量
        if (equipTplItem.strength != 0)
        {
            _str += (_str == string.Empty ? string.Empty: "\n") + OTManager.Get("Hero_strength") + "+" + equipTplItem.strength;
        }

        //智力
        if (equipTplItem.intelligence != 0)
        {
            _str += (_str == string.Empty ? string.Empty : "\n") + OTManager.Get("Hero_intelligence") + "+" + equipTplItem.intelligence;
        }

        //敏捷
        if (equipTplItem.agility != 0)
        {
            _str += (_str == string.Empty ? string.Empty : "\n") + OTManager.Get("Hero_agility") + "+" + equipTplItem.agility;
        }
        //生命
        if (equipTplItem.maxhealth != 0)
        {
            _str += (_str == string.Empty ? string.Empty : "\n") + OTManager.Get("Hero_maxhealth") + "+" + equipTplItem.maxhealth;
        }
        //法力
        if (equipTplItem.maxenergy != 0)
        {
            _str += (_str == string.Empty ? string.Empty : "\n") + OTManager.Get("maxengenergy") + "+" + equipTplItem.maxenergy;
        }
        //物攻
        if (equipTplItem.attack != 0)
        {
            _str += (_str == string.Empty ? string.Empty : "\n") + OTManager.Get("Hero_attack") + "+" + equipTplItem.attack;
        }
        //魔攻
        if (equipTplItem.magic != 0)
        {
            _str += (_str == string.Empty ? string.Empty : "\n") + OTManager.Get("Hero_magic") + "+" + equipTplItem.magic;
        }
        //物防
        if (equipTplItem.defense != 0)
        {
            _str += (_str == string.Empty ? string.Empty : "\n") + OTManager.Get("Hero_defense") + "+" + equipTplItem.defense;
        }
        //魔防
        if (equipTplItem.antimagic != 0)
        {
            _str += (_str == string.Empty ? string.Empty : "\n") + OTManager.Get("Hero_anti_magic") + "+" + equipTplItem.antimagic;
        }
        //物理暴击
        if (equipTplItem.phycrit != 0)
        {
            _str += (_str == string.Empty ? string.Empty : "\n") + OTManager.Get("Hero_phy_crit") + "+" + equipTplItem.phycrit;
        }
        //魔法暴击
        if (equipTplItem.magiccrit != 0)
        {
            _str += (_str == string.Empty ? string.Empty : "\n") + OTManager.Get("Hero_magic_crit") + "+" + equipTplItem.magiccrit;
        }
        //生命恢复
        if (equipTplItem.hpspeed != 0)
        {
            _str += (_str == string.Empty ? string.Empty : "\n") + OTManager.Get("Hero_hpspeed") + "+" + equipTplItem.hpspeed;
        }
        //魔法恢复
        if (equipTplItem.mpspeed != 0)
        {
            _str += (_str == string.Empty ? string.Empty : "\n") + OTManager.Get("Hero_mpspeed") + "+" + equipTplItem.mpspeed;
        }
        //物理穿刺
        if (equipTplItem.phypen != 0)
        {
            _str += (_str == string.Empty ? string.Empty : "\n") + OTManager.Get("Hero_phy_pen") + "+" + equipTplItem.phypen;
        }
        //魔法穿刺
        if (equipTplItem.magicpen != 0)
        {
            _str += (_str == string.Empty ? string.Empty : "\n") + OTManager.Get("Hero_magic_pen") + "+" + equipTplItem.magicpen;
        }
        //生命偷取
        if (equipTplItem.vampire != 0)
        {
            _str += (_str == string.Empty ? string.Empty : "\n") + OTManager.Get("Hero_vampire") + "+" + equipTplItem.vampire;
        }
        //治疗加成
        if (equipTplItem.cure != 0)
        {
            // Cure and energy cost reduction are the only two stats shown with a percent sign.
            _str += (_str == string.Empty ? string.Empty : "\n") + OTManager.Get("Hero_cure") + "+" + equipTplItem.cure + "%";
        }
        //闪避
        if (equipTplItem.dodge != 0)
        {
            _str += (_str == string.Empty ? string.Empty : "\n") + OTManager.Get("Hero_dodge") + "+" + equipTplItem.dodge;
        }
        //能量缩减
        if (equipTplItem.energycostdec != 0)
        {
            _str += (_str == string.Empty ? string.Empty : "\n") + OTManager.Get("Hero_energy_cost_dec") + "+" + equipTplItem.energycostdec + "%";
        }
        //攻击距离
        if (equipTplItem.attackdistance != 0)
        {
            _str += (_str == string.Empty ? string.Empty : "\n") + OTManager.Get("attack_distance") + "+" + equipTplItem.attackdistance;
        }
        //攻击速度
        if (equipTplItem.attackspeed != 0)
        {
            _str += (_str == string.Empty ? string.Empty : "\n") + OTManager.Get("attack_speed") + "+" + equipTplItem.attackspeed;
        }
        //移动速度
        if (equipTplItem.movespeed != 0)
        {
            _str += (_str == string.Empty ? string.Empty : "\n") + OTManager.Get("move_speed") + "+" + equipTplItem.movespeed;
        }
        return _str;
    }
}
