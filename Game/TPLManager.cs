/*
 * Keeps the game's configuration tables in memory and keeps them in step with the server by
 * version string. Init registers one reply handler per table and asks the server for every table's
 * version. When that reply arrives, the saved versions are compared with the server's and the
 * cached files are checked. Each table is then either requested afresh or read from cache, falling
 * back to bundled resources. Each table reply replaces that table's array, writes it to a cache
 * file stamped with the server version and records it as updated. SaveTplVersion stores the
 * version list only once every queued table has arrived, and InitWhenSimulator loads everything
 * locally without the server.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Basic;
using Basic.Managers;
using Basic.Net.Protocol;
using JsonFx.Json;
using NetProtocol;
using UnityEngine;

public class TPLManager : IManager
{
	/// <summary>
	/// Marked serializable because arrays of it are what SaveTplVersion writes and
	/// _ReadLocalTplVersion reads back; one entry pairs a table name with the version string its
	/// cached file is stamped with.
	/// </summary>
	[Serializable]
	public class TplVersion
	{
		public string tpl;

		public string version;
	}

	/// <summary>
	/// Server versions, one per name and in the order of _BuildShouldUpdateAll, filled by
	/// _OnUpdateTplDown; under InitWhenSimulator this is the local list instead. _GetTPL and
	/// _SerializeObjectToFile both look versions up here, so it must be set before either runs.
	/// </summary>
	private TPLManager.TplVersion[] _serverTplVersion;

	/// <summary>
	/// Versions last saved by SaveTplVersion, as read back by _ReadLocalTplVersion; null when no
	/// file could be read, which makes _CheckTplVersion queue every table.
	/// </summary>
	private TPLManager.TplVersion[] _localTplVersion;

	/// <summary>
	/// Names of the tables to request from the server in this session. _CheckTplVersion fills it,
	/// _CheckLocalTpl may widen it to every table, _LoadTpls reads it to choose between fetching
	/// and local loading, and SaveTplVersion checks it against _updatedTpls.
	/// </summary>
	private List<string> _shouldUpdateTpls;

	/// <summary>
	/// Names whose server reply has been written to cache; _SerializeObjectToFile appends and
	/// _CheckTplVersion resets it. A name can appear twice if its reply comes twice, which does not
	/// affect the Contains checks made on it.
	/// </summary>
	private List<string> _updatedTpls;

	/// <summary>
	/// Set only at the end of a successful version reply, after all table requests have been sent,
	/// so the replies to those requests may still be pending when it reads true. Init resets it and
	/// InitWhenSimulator does not touch it.
	/// </summary>
	private bool _isVersionChecked;

	/// <summary>
	/// Each table array below stays null until it is filled from cache, from resources or from a
	/// server reply; a table that is being fetched keeps its earlier value, null in a fresh
	/// process, until its reply arrives.
	/// </summary>
	private EliteBreakTplItem[] _eliteBreakTplItems;

	private EnchantingTplItem[] _enchantingTplItems;

	private SkillTplItem[] _skillTplItems;

	private EquipTplItem[] _equipTplItems;

	private HeroToStone[] _heroToStoneTplItems;

	private HornList[] _hornTplItems;

	private GoodsEntity[] _goodsTplItems;

	private EquipColor[] _colorTplItems;

	private GuideHeroIdTPlItem[] _guideHeroIdTplItems;

	private LotteryGoodsTplItem[] _lotteryGoodsTplItems;

	private LotteryRewardPoolTplItem[] _lotteryRewardPoolItems;

	private VipTplItem[] _vipTplItems;

	private PlayerLevelUpTplItem[] _playerLevelUpTplItems;

	private OpenLimitTplItem[] _openLimitTplItems;

	private RewardItem[] _pvpRewardTplItems;

	private ShopBossSpeakTplItem[] _shopBossSpeakTplItems;

	private CoinExchangeItem[] _coinExchangeItems;

	private PhyStrengthExchangeItem[] _phyStrengthExchangeItems;

	private ShopCommodity[] _shopCommodityTplItems;

	private Tasklist[] _taskTplItems;

	private VIPIntroduction[] _vipIntroductionTplItems;

	private ActivityRewardItem[] _activityRewardTplItems;

	private Activity[] _newActivityTplItems;

	private FlashCardTplItem[] _flashCardTplItems;

	private SevenDaysTplItem[] _sevenDaysTplItems;

	private QteTplItem[] _qteTplItems;

	private HeroBgTplItem[] _heroBgTplItems;

	private BoxLotteryTplItem[] _boxLotteryTplItems;

	/// <summary>
	/// The language, hero background and params tables come only from bundled resources; they have
	/// no entry in the version list and are never requested from the server.
	/// </summary>
	private LanguageTplItem[] _languageTplItems;

	private ParamsTplItem[] _paramsTplItems;

	private TipsTplItem[] _tipsTplItems;

	/// <summary>
	/// Parsed box contents keyed by box id, filled lazily by GetBoxLotteryItems; only Init replaces
	/// it, so lists built before a later data_box reply keep the contents they were parsed from.
	/// </summary>
	private Dictionary<int, List<ItemGoods>> _boxLotteryItems;

	/// <summary>
	/// Created by the field initializer, so the null branch in the getter runs only if this field
	/// has been set to null.
	/// </summary>
	private static TPLManager _instance = new TPLManager();

	public static TPLManager instance
	{
		get
		{
			if (TPLManager._instance == null)
			{
				TPLManager._instance = new TPLManager();
			}
			return TPLManager._instance;
		}
	}

	public bool isVersionChecked
	{
		get
		{
			return this._isVersionChecked;
		}
	}

	/// <summary>
	/// Like every table getter here, this hands out the stored array itself, so item changes made
	/// by a caller are seen by every reader, while a later server reply swaps in a new array that
	/// callers already holding the old one will not see.
	/// </summary>
	public EliteBreakTplItem[] eliteBreakTplItems
	{
		get
		{
			return this._eliteBreakTplItems;
		}
	}

	public EnchantingTplItem[] enchantingTplItems
	{
		get
		{
			return this._enchantingTplItems;
		}
	}

	public SkillTplItem[] skillTplItems
	{
		get
		{
			return this._skillTplItems;
		}
	}

	public EquipTplItem[] equipTplItems
	{
		get
		{
			return this._equipTplItems;
		}
	}

	public HeroToStone[] heroToStoneTplItems
	{
		get
		{
			return this._heroToStoneTplItems;
		}
	}

	public HornList[] hornTplItems
	{
		get
		{
			return this._hornTplItems;
		}
	}

	public GoodsEntity[] goodsTplItems
	{
		get
		{
			return this._goodsTplItems;
		}
	}

	public EquipColor[] colorTplItems
	{
		get
		{
			return this._colorTplItems;
		}
	}

	public GuideHeroIdTPlItem[] guideHeroIdTplItems
	{
		get
		{
			return this._guideHeroIdTplItems;
		}
	}

	public LotteryGoodsTplItem[] lotteryGoodsTplItems
	{
		get
		{
			return this._lotteryGoodsTplItems;
		}
	}

	public LotteryRewardPoolTplItem[] lotteryRewardPoolTplItems
	{
		get
		{
			return this._lotteryRewardPoolItems;
		}
	}

	public VipTplItem[] vipTplItems
	{
		get
		{
			return this._vipTplItems;
		}
	}

	public PlayerLevelUpTplItem[] playerLevelUpTplItems
	{
		get
		{
			return this._playerLevelUpTplItems;
		}
	}

	public OpenLimitTplItem[] openLimitTplItems
	{
		get
		{
			return this._openLimitTplItems;
		}
	}

	public RewardItem[] pvpRewardTplItems
	{
		get
		{
			return this._pvpRewardTplItems;
		}
	}

	public ShopBossSpeakTplItem[] shopBossSpeakTplItems
	{
		get
		{
			return this._shopBossSpeakTplItems;
		}
	}

	public CoinExchangeItem[] coinExchangeItems
	{
		get
		{
			return this._coinExchangeItems;
		}
	}

	public PhyStrengthExchangeItem[] phyStrengthExchangeItems
	{
		get
		{
			return this._phyStrengthExchangeItems;
		}
	}

	public ShopCommodity[] shopCommodityTplItems
	{
		get
		{
			return this._shopCommodityTplItems;
		}
	}

	public Tasklist[] taskTplItems
	{
		get
		{
			return this._taskTplItems;
		}
	}

	public VIPIntroduction[] vipIntroductionTplItems
	{
		get
		{
			return this._vipIntroductionTplItems;
		}
	}

	public ActivityRewardItem[] activityRewardTplItems
	{
		get
		{
			return this._activityRewardTplItems;
		}
	}

	public Activity[] newActivityTplItems
	{
		get
		{
			return this._newActivityTplItems;
		}
	}

	public FlashCardTplItem[] flashCardTplItems
	{
		get
		{
			return this._flashCardTplItems;
		}
	}

	public SevenDaysTplItem[] sevenDaysTplItems
	{
		get
		{
			return this._sevenDaysTplItems;
		}
	}

	public QteTplItem[] qteTplItems
	{
		get
		{
			return this._qteTplItems;
		}
	}

	public HeroBgTplItem[] heroBgTplItems
	{
		get
		{
			return this._heroBgTplItems;
		}
	}

	public BoxLotteryTplItem[] boxLotteryTplItems
	{
		get
		{
			return this._boxLotteryTplItems;
		}
	}

	public LanguageTplItem[] languageTplItems
	{
		get
		{
			return this._languageTplItems;
		}
	}

	public TipsTplItem[] tipsTplItems
	{
		get
		{
			return this._tipsTplItems;
		}
	}

	/// <summary>
	/// Sets up the state the version flow needs, registers every reply handler, and only then sends
	/// the version request, so each handler is in place before any reply can be dispatched; the
	/// version reply drives everything else through _OnUpdateTplDown.
	/// </summary>
	public void Init()
	{
		// Reset here, so box contents parsed under a previous Init are dropped.
		this._boxLotteryItems = new Dictionary<int, List<ItemGoods>>();
		this._isVersionChecked = false;
		// Language changes are announced through PlayerManager.instance; the handler refills the
		// localized text fields of the tables loaded so far.
		EventManager.AddListener<Action>(PlayerManager.instance, "UPDATE_LANGUAGE", new Action(this._OnLanguageUpdate), false, false);
		ProtocolManager.AddListener<PtAction<UpdateTplDown[]>>(16000, new PtAction<UpdateTplDown[]>(this._OnUpdateTplDown));
		ProtocolManager.AddListener<PtAction<EliteBreakTplItem[]>>(16024, new PtAction<EliteBreakTplItem[]>(this._OnEliteTplUpdate));
		ProtocolManager.AddListener<PtAction<EnchantingTplDown[]>>(16001, new PtAction<EnchantingTplDown[]>(this._OnEnchantingTplUpdate));
		ProtocolManager.AddListener<PtAction<SkillTplDown[]>>(16002, new PtAction<SkillTplDown[]>(this._OnSkillTplUpdate));
		ProtocolManager.AddListener<PtAction<EquipTplDown[]>>(16003, new PtAction<EquipTplDown[]>(this._OnEquipTplUpdate));
		ProtocolManager.AddListener<PtAction<HeroToStone[]>>(16004, new PtAction<HeroToStone[]>(this._OnHeroToStoneTplUpdate));
		ProtocolManager.AddListener<PtAction<HornList[]>>(16005, new PtAction<HornList[]>(this._OnHornUpdate));
		ProtocolManager.AddListener<PtAction<GoodsEntity[]>>(16006, new PtAction<GoodsEntity[]>(this._OnGoodsTplUpdate));
		ProtocolManager.AddListener<PtAction<EquipColor[]>>(16008, new PtAction<EquipColor[]>(this._OnColorTplUpdate));
		ProtocolManager.AddListener<PtAction<GuideHeroIdTPlItem[]>>(16009, new PtAction<GuideHeroIdTPlItem[]>(this._OnGuideHeroTplUpdate));
		ProtocolManager.AddListener<PtAction<LotteryGoodsTplItem[]>>(16010, new PtAction<LotteryGoodsTplItem[]>(this._OnLotteryGoodsTplUpdate));
		ProtocolManager.AddListener<PtAction<VipTplItem[]>>(16011, new PtAction<VipTplItem[]>(this._OnVipTplUpdate));
		ProtocolManager.AddListener<PtAction<PlayerLevelUpTplItem[]>>(16012, new PtAction<PlayerLevelUpTplItem[]>(this._OnPlayerLevelTplUpdate));
		ProtocolManager.AddListener<PtAction<OpenLimitTplItem[]>>(16013, new PtAction<OpenLimitTplItem[]>(this._OnOpenLimitTplUpdate));
		ProtocolManager.AddListener<PtAction<RewardItem[]>>(16015, new PtAction<RewardItem[]>(this._OnPVPRewardTplUpdate));
		ProtocolManager.AddListener<PtAction<ShopBossSpeakTplItem[]>>(16016, new PtAction<ShopBossSpeakTplItem[]>(this._OnShopBossSpeakTplUpdate));
		ProtocolManager.AddListener<PtAction<CoinExchangeItem[]>>(16017, new PtAction<CoinExchangeItem[]>(this._OnCoinExchangeTplUpdate));
		ProtocolManager.AddListener<PtAction<PhyStrengthExchangeItem[]>>(16018, new PtAction<PhyStrengthExchangeItem[]>(this._OnPsExchangeTplUpdate));
		ProtocolManager.AddListener<PtAction<ShopCommodityTplDown[]>>(16019, new PtAction<ShopCommodityTplDown[]>(this._OnShopCommodityUpdate));
		ProtocolManager.AddListener<PtAction<Tasklist[]>>(16020, new PtAction<Tasklist[]>(this._OnTaskTplUpdate));
		ProtocolManager.AddListener<PtAction<VIPIntroduction[]>>(16021, new PtAction<VIPIntroduction[]>(this._OnVipIntroductionTplUpdate));
		ProtocolManager.AddListener<PtAction<ActivityRewardItem[]>>(16022, new PtAction<ActivityRewardItem[]>(this._OnActivityRewardTplUpdate));
		ProtocolManager.AddListener<PtAction<Activity[]>>(16025, new PtAction<Activity[]>(this._OnNewActivityTplUpdate));
		ProtocolManager.AddListener<PtAction<FlashCardTplItem[]>>(16026, new PtAction<FlashCardTplItem[]>(this._OnFlashCardTplItemsUpdate));
		ProtocolManager.AddListener<PtAction<SevenDaysTplItem[]>>(16027, new PtAction<SevenDaysTplItem[]>(this._OnSevenDaysTPLUpdate));
		ProtocolManager.AddListener<PtAction<QteTplItem[]>>(16028, new PtAction<QteTplItem[]>(this._OnQteTPLUpdate));
		ProtocolManager.AddListener<PtAction<BoxLotteryTplItem[]>>(16029, new PtAction<BoxLotteryTplItem[]>(this._OnBoxLotteryTplUpdate));
		ProtocolManager.AddListener<PtAction<LotteryRewardPoolTplItem[]>>(16030, new PtAction<LotteryRewardPoolTplItem[]>(this._OnLotteryRewardPoolTplUpdate));
		ProtocolManager.AddListener<PtAction<TipsTplItem[]>>(16031, new PtAction<TipsTplItem[]>(this._OnTipsTplUpdate));
		// Version request with no body; its reply goes to _OnUpdateTplDown, and no table is loaded
		// until that reply succeeds.
		ProtocolManager.Send(16000, null);
	}

	/// <summary>
	/// Undoes the registrations made in Init, one removal per added listener with the same id and
	/// handler. It leaves the loaded tables, the box cache and isVersionChecked as they are.
	/// </summary>
	public void Clear()
	{
		EventManager.RemoveListener<Action>(PlayerManager.instance, "UPDATE_LANGUAGE", new Action(this._OnLanguageUpdate));
		ProtocolManager.RemoveListener<PtAction<UpdateTplDown[]>>(16000, new PtAction<UpdateTplDown[]>(this._OnUpdateTplDown));
		ProtocolManager.RemoveListener<PtAction<EliteBreakTplItem[]>>(16024, new PtAction<EliteBreakTplItem[]>(this._OnEliteTplUpdate));
		ProtocolManager.RemoveListener<PtAction<EnchantingTplDown[]>>(16001, new PtAction<EnchantingTplDown[]>(this._OnEnchantingTplUpdate));
		ProtocolManager.RemoveListener<PtAction<SkillTplDown[]>>(16002, new PtAction<SkillTplDown[]>(this._OnSkillTplUpdate));
		ProtocolManager.RemoveListener<PtAction<EquipTplDown[]>>(16003, new PtAction<EquipTplDown[]>(this._OnEquipTplUpdate));
		ProtocolManager.RemoveListener<PtAction<HeroToStone[]>>(16004, new PtAction<HeroToStone[]>(this._OnHeroToStoneTplUpdate));
		ProtocolManager.RemoveListener<PtAction<HornList[]>>(16005, new PtAction<HornList[]>(this._OnHornUpdate));
		ProtocolManager.RemoveListener<PtAction<GoodsEntity[]>>(16006, new PtAction<GoodsEntity[]>(this._OnGoodsTplUpdate));
		ProtocolManager.RemoveListener<PtAction<EquipColor[]>>(16008, new PtAction<EquipColor[]>(this._OnColorTplUpdate));
		ProtocolManager.RemoveListener<PtAction<GuideHeroIdTPlItem[]>>(16009, new PtAction<GuideHeroIdTPlItem[]>(this._OnGuideHeroTplUpdate));
		ProtocolManager.RemoveListener<PtAction<LotteryGoodsTplItem[]>>(16010, new PtAction<LotteryGoodsTplItem[]>(this._OnLotteryGoodsTplUpdate));
		ProtocolManager.RemoveListener<PtAction<VipTplItem[]>>(16011, new PtAction<VipTplItem[]>(this._OnVipTplUpdate));
		ProtocolManager.RemoveListener<PtAction<PlayerLevelUpTplItem[]>>(16012, new PtAction<PlayerLevelUpTplItem[]>(this._OnPlayerLevelTplUpdate));
		ProtocolManager.RemoveListener<PtAction<OpenLimitTplItem[]>>(16013, new PtAction<OpenLimitTplItem[]>(this._OnOpenLimitTplUpdate));
		ProtocolManager.RemoveListener<PtAction<RewardItem[]>>(16015, new PtAction<RewardItem[]>(this._OnPVPRewardTplUpdate));
		ProtocolManager.RemoveListener<PtAction<ShopBossSpeakTplItem[]>>(16016, new PtAction<ShopBossSpeakTplItem[]>(this._OnShopBossSpeakTplUpdate));
		ProtocolManager.RemoveListener<PtAction<CoinExchangeItem[]>>(16017, new PtAction<CoinExchangeItem[]>(this._OnCoinExchangeTplUpdate));
		ProtocolManager.RemoveListener<PtAction<PhyStrengthExchangeItem[]>>(16018, new PtAction<PhyStrengthExchangeItem[]>(this._OnPsExchangeTplUpdate));
		ProtocolManager.RemoveListener<PtAction<ShopCommodityTplDown[]>>(16019, new PtAction<ShopCommodityTplDown[]>(this._OnShopCommodityUpdate));
		ProtocolManager.RemoveListener<PtAction<Tasklist[]>>(16020, new PtAction<Tasklist[]>(this._OnTaskTplUpdate));
		ProtocolManager.RemoveListener<PtAction<VIPIntroduction[]>>(16021, new PtAction<VIPIntroduction[]>(this._OnVipIntroductionTplUpdate));
		ProtocolManager.RemoveListener<PtAction<ActivityRewardItem[]>>(16022, new PtAction<ActivityRewardItem[]>(this._OnActivityRewardTplUpdate));
		ProtocolManager.RemoveListener<PtAction<Activity[]>>(16025, new PtAction<Activity[]>(this._OnNewActivityTplUpdate));
		ProtocolManager.RemoveListener<PtAction<FlashCardTplItem[]>>(16026, new PtAction<FlashCardTplItem[]>(this._OnFlashCardTplItemsUpdate));
		ProtocolManager.RemoveListener<PtAction<SevenDaysTplItem[]>>(16027, new PtAction<SevenDaysTplItem[]>(this._OnSevenDaysTPLUpdate));
		ProtocolManager.RemoveListener<PtAction<QteTplItem[]>>(16028, new PtAction<QteTplItem[]>(this._OnQteTPLUpdate));
		ProtocolManager.RemoveListener<PtAction<BoxLotteryTplItem[]>>(16029, new PtAction<BoxLotteryTplItem[]>(this._OnBoxLotteryTplUpdate));
		ProtocolManager.RemoveListener<PtAction<LotteryRewardPoolTplItem[]>>(16030, new PtAction<LotteryRewardPoolTplItem[]>(this._OnLotteryRewardPoolTplUpdate));
		ProtocolManager.RemoveListener<PtAction<TipsTplItem[]>>(16031, new PtAction<TipsTplItem[]>(this._OnTipsTplUpdate));
	}

	/// <summary>
	/// Tells whether a language id is listed in the language table. The table is loaded from
	/// resources on first use, so this works even before _LoadTpls has run; for example, with ids 1
	/// and 2 loaded, 2 gives true and 3 gives false.
	/// </summary>
	public bool IsValidLanguage(int language)
	{
		bool result = false;
		if (this.languageTplItems == null)
		{
			this._languageTplItems = Resourcer.Get<LanguageTpl>("LanguageTpl").tpls;
		}
		// Linear scan that stops at the first match; the result stays false when the table is
		// empty.
		for (int i = 0; i < this._languageTplItems.Length; i++)
		{
			if (this._languageTplItems[i].id == language)
			{
				result = true;
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// Refills the text fields of the QTE, VIP introduction and activity reward tables from
	/// OTManager by id-based keys, and requests the activity table again. _LoadTpls calls this once
	/// at its end, and the language event calls it again later.
	/// </summary>
	private void _OnLanguageUpdate()
	{
		// Tables still waiting for a server reply are null here and are skipped; their reply
		// handlers fill the same fields when the rows arrive.
		if (this._qteTplItems != null)
		{
			QteTplItem[] qteTplItems = this._qteTplItems;
			for (int i = 0; i < qteTplItems.Length; i++)
			{
				QteTplItem qteTplItem = qteTplItems[i];
				qteTplItem.str_qte_name = OTManager.Get("cfg_qte_" + qteTplItem.id + "str_qte_name", new string[0]);
				// The key is built from the row id; for id 5 it reads "cfg_qte_5_str_gain_rule".
				qteTplItem.str_gain_rule = OTManager.Get("cfg_qte_" + qteTplItem.id + "_str_gain_rule", new string[0]);
				qteTplItem.str_desc = OTManager.Get("cfg_qte_" + qteTplItem.id + "_str_desc", new string[0]);
			}
		}
		if (this._vipIntroductionTplItems != null)
		{
			VIPIntroduction[] vipIntroductionTplItems = TPLManager.instance.vipIntroductionTplItems;
			for (int i = 0; i < vipIntroductionTplItems.Length; i++)
			{
				VIPIntroduction vipIntroduction = vipIntroductionTplItems[i];
				// The key uses the VIP level, not an id; level 3 gives
				// "client_cfg_vip_hint_3_desc".
				vipIntroduction.Vip_Introduction = OTManager.Get("client_cfg_vip_hint_" + vipIntroduction.Vip_Level + "_desc", new string[0]);
			}
		}
		if (this._activityRewardTplItems != null)
		{
			ActivityRewardItem[] activityRewardTplItems = this._activityRewardTplItems;
			for (int i = 0; i < activityRewardTplItems.Length; i++)
			{
				ActivityRewardItem activityRewardItem = activityRewardTplItems[i];
				// Activity id 7 gives the key "client_cfg_activecopy_hint_7_name".
				activityRewardItem.name = OTManager.Get("client_cfg_activecopy_hint_" + activityRewardItem.id + "_name", new string[0]);
			}
		}
		// The activity table is requested here without any version check, so each language change
		// fetches it again and its handler re-caches it.
		ProtocolManager.instance.SendMessage(16025, null);
	}

	/// <summary>
	/// Unlike most handlers here, a failed reply returns without logging; the earlier array stays
	/// in place and the table is not recorded as updated.
	/// </summary>
	private void _OnTipsTplUpdate(int errCode, TipsTplItem[] down = null)
	{
		if (errCode != (int)SocketErrorCode.SUCCESSFUL)
		{
			return;
		}
		this._tipsTplItems = down;
		this._SerializeObjectToFile(this._tipsTplItems, "data_tips", null);
	}

	/// <summary>
	/// Handles the version reply. On success it builds the server version list, decides which
	/// tables to fetch, validates the cache and starts loading. On failure it only logs, leaving
	/// every table unloaded and isVersionChecked false.
	/// </summary>
	private void _OnUpdateTplDown(int errCode, UpdateTplDown[] down = null)
	{
		if (errCode == (int)SocketErrorCode.SUCCESSFUL)
		{
			// The full name list fixes the order of _serverTplVersion; names the server sends that
			// are not in this list are ignored.
			List<string> tpls = this._BuildShouldUpdateAll();
			this._serverTplVersion = new TPLManager.TplVersion[tpls.Count];
			int i = 0;
			while (i < tpls.Count)
			{
				// Finds the reply entry for the table at the current position. A name missing from
				// the reply gives null here, and an empty version, so that table is fetched.
				UpdateTplDown updateTplDown = System.Array.Find<UpdateTplDown>(down, (UpdateTplDown it) => it.tplName == tpls[i]);
				this._serverTplVersion[i] = new TPLManager.TplVersion();
				this._serverTplVersion[i].tpl = tpls[i];
				this._serverTplVersion[i].version = updateTplDown != null ? updateTplDown.tplVersion : string.Empty;
				i++;
			}
			// The order matters: _CheckTplVersion creates _shouldUpdateTpls and _updatedTpls,
			// _CheckLocalTpl may widen the list, and _LoadTpls acts on the final list.
			this._CheckTplVersion();
			this._CheckLocalTpl();
			this._LoadTpls();
			this._isVersionChecked = true;
			return;
		}
		// Nothing here retries the request, so the tables stay null until something calls Init or
		// InitWhenSimulator again.
		Log.Error("获取配置文件版本号失败");
	}

	/// <summary>
	/// Tries to read every table thought to be unchanged. Once one read fails the version check or
	/// throws, isMatch stops all further reads and every table is queued for fetching. A partly
	/// stale cache is therefore never mixed with fresh data.
	/// </summary>
	private void _CheckLocalTpl()
	{
		bool isMatch = true;
		try
		{
			// Every block follows one pattern: it skips tables already queued and reads each of
			// the others only to learn isMatch. The rows it reads are thrown away, and _LoadTpls
			// reads them again.
			if (!this._shouldUpdateTpls.Contains("data_elite_break") && isMatch)
			{
				this._GetTPL<EliteBreakTplItem>("data_elite_break", out isMatch);
			}
			if (!this._shouldUpdateTpls.Contains("data_enchanting") && isMatch)
			{
				this._GetTPL<EnchantingTplItem>("data_enchanting", out isMatch);
			}
			if (!this._shouldUpdateTpls.Contains("client_data_skill") && isMatch)
			{
				this._GetTPL<SkillTplItem>("client_data_skill", out isMatch);
			}
			if (!this._shouldUpdateTpls.Contains("data_equips") && isMatch)
			{
				this._GetTPL<EquipTplItem>("data_equips", out isMatch);
			}
			if (!this._shouldUpdateTpls.Contains("data_hero_to_stone") && isMatch)
			{
				this._GetTPL<HeroToStone>("data_hero_to_stone", out isMatch);
			}
			if (!this._shouldUpdateTpls.Contains("data_notice") && isMatch)
			{
				this._GetTPL<HornList>("data_notice", out isMatch);
			}
			if (!this._shouldUpdateTpls.Contains("data_goods") && isMatch)
			{
				this._GetTPL<GoodsEntity>("data_goods", out isMatch);
			}
			if (!this._shouldUpdateTpls.Contains("client_data_color") && isMatch)
			{
				this._GetTPL<EquipColor>("client_data_color", out isMatch);
			}
			if (!this._shouldUpdateTpls.Contains("data_player_init") && isMatch)
			{
				this._GetTPL<GuideHeroIdTPlItem>("data_player_init", out isMatch);
			}
			if (!this._shouldUpdateTpls.Contains("data_lottery") && isMatch)
			{
				this._GetTPL<LotteryGoodsTplItem>("data_lottery", out isMatch);
			}
			if (!this._shouldUpdateTpls.Contains("data_vip") && isMatch)
			{
				this._GetTPL<VipTplItem>("data_vip", out isMatch);
			}
			if (!this._shouldUpdateTpls.Contains("data_player") && isMatch)
			{
				this._GetTPL<PlayerLevelUpTplItem>("data_player", out isMatch);
			}
			if (!this._shouldUpdateTpls.Contains("client_data_openlimit") && isMatch)
			{
				this._GetTPL<OpenLimitTplItem>("client_data_openlimit", out isMatch);
			}
			if (!this._shouldUpdateTpls.Contains("data_rank_pvp_reward") && isMatch)
			{
				this._GetTPL<RewardItem>("data_rank_pvp_reward", out isMatch);
			}
			if (!this._shouldUpdateTpls.Contains("client_data_shop_hint") && isMatch)
			{
				this._GetTPL<ShopBossSpeakTplItem>("client_data_shop_hint", out isMatch);
			}
			if (!this._shouldUpdateTpls.Contains("data_diamond_exchange_coin") && isMatch)
			{
				this._GetTPL<CoinExchangeItem>("data_diamond_exchange_coin", out isMatch);
			}
			if (!this._shouldUpdateTpls.Contains("data_diamond_exchange_ps") && isMatch)
			{
				this._GetTPL<PhyStrengthExchangeItem>("data_diamond_exchange_ps", out isMatch);
			}
			if (!this._shouldUpdateTpls.Contains("data_shop") && isMatch)
			{
				this._GetTPL<ShopCommodity>("data_shop", out isMatch);
			}
			if (!this._shouldUpdateTpls.Contains("data_achievements") && isMatch)
			{
				this._GetTPL<Tasklist>("data_achievements", out isMatch);
			}
			if (!this._shouldUpdateTpls.Contains("client_data_vip_hint") && isMatch)
			{
				this._GetTPL<VIPIntroduction>("client_data_vip_hint", out isMatch);
			}
			if (!this._shouldUpdateTpls.Contains("client_data_activecopy_hint") && isMatch)
			{
				this._GetTPL<ActivityRewardItem>("client_data_activecopy_hint", out isMatch);
			}
			if (!this._shouldUpdateTpls.Contains("data_activity") && isMatch)
			{
				this._GetTPL<Activity>("data_activity", out isMatch);
			}
			if (!this._shouldUpdateTpls.Contains("data_flash_card") && isMatch)
			{
				this._GetTPL<FlashCardTplItem>("data_flash_card", out isMatch);
			}
			if (!this._shouldUpdateTpls.Contains("data_seven_active") && isMatch)
			{
				this._GetTPL<SevenDaysTplItem>("data_seven_active", out isMatch);
			}
			if (!this._shouldUpdateTpls.Contains("data_qte") && isMatch)
			{
				this._GetTPL<QteTplItem>("data_qte", out isMatch);
			}
			if (!this._shouldUpdateTpls.Contains("data_box") && isMatch)
			{
				this._GetTPL<BoxLotteryTplItem>("data_box", out isMatch);
			}
			if (!this._shouldUpdateTpls.Contains("data_rewards_pool") && isMatch)
			{
				this._GetTPL<LotteryRewardPoolTplItem>("data_rewards_pool", out isMatch);
			}
			if (!this._shouldUpdateTpls.Contains("data_tips") && isMatch)
			{
				this._GetTPL<TipsTplItem>("data_tips", out isMatch);
			}
		}
		catch
		{
			// Any exception thrown while reading, such as a corrupt or unreadable file, counts as
			// a mismatch.
			isMatch = false;
		}
		if (!isMatch)
		{
			// Replaces the partial list with all names. _updatedTpls stays empty, so
			// SaveTplVersion now needs every table's reply before it writes.
			this._shouldUpdateTpls = this._BuildShouldUpdateAll();
		}
	}

	/// <summary>
	/// Builds the complete list of server-versioned table names. A new table needs its name here
	/// and in _CheckLocalTpl, a branch in _LoadTpls, a handler, and a listener pair in Init and
	/// Clear.
	/// </summary>
	private List<string> _BuildShouldUpdateAll()
	{
		List<string> list = new List<string>();
		list.Add("data_elite_break");
		list.Add("data_enchanting");
		list.Add("client_data_skill");
		list.Add("data_equips");
		list.Add("data_hero_to_stone");
		list.Add("data_notice");
		list.Add("data_goods");
		list.Add("client_data_color");
		list.Add("data_player_init");
		list.Add("data_lottery");
		list.Add("data_vip");
		list.Add("data_player");
		list.Add("client_data_openlimit");
		list.Add("data_rank_pvp_reward");
		list.Add("client_data_shop_hint");
		list.Add("data_diamond_exchange_coin");
		list.Add("data_diamond_exchange_ps");
		list.Add("data_shop");
		list.Add("data_achievements");
		list.Add("client_data_vip_hint");
		list.Add("client_data_activecopy_hint");
		list.Add("data_activity");
		list.Add("data_flash_card");
		list.Add("data_seven_active");
		list.Add("data_qte");
		list.Add("data_box");
		list.Add("data_rewards_pool");
		list.Add("data_tips");
		return list;
	}

	/// <summary>
	/// Reads the saved versions and queues every server table whose saved version is absent or
	/// different. It also starts a fresh _updatedTpls, so updates from an earlier check no longer
	/// count.
	/// </summary>
	private void _CheckTplVersion()
	{
		this._ReadLocalTplVersion();
		this._shouldUpdateTpls = new List<string>();
		this._updatedTpls = new List<string>();
		if (this._localTplVersion != null)
		{
			int i = 0;
			while (i < this._serverTplVersion.Length)
			{
				// Version lookup by table name in the saved list; a table the saved file does not
				// name gives null and is queued.
				TPLManager.TplVersion tplVersion = (this._localTplVersion == null) ? null : System.Array.Find<TPLManager.TplVersion>(this._localTplVersion, (TPLManager.TplVersion it) => it.tpl == this._serverTplVersion[i].tpl);
				// String comparison of the two versions; for example a server "b" against a saved
				// "a" queues the table, and equal strings leave it to be loaded locally.
				if (tplVersion == null || !this._serverTplVersion[i].version.Equals(tplVersion.version))
				{
					this._shouldUpdateTpls.Add(this._serverTplVersion[i].tpl);
				}
				i++;
			}
			return;
		}
		// With no saved version file, every table is queued.
		this._shouldUpdateTpls = this._BuildShouldUpdateAll();
	}

	/// <summary>
	/// Loads the saved version list, stamped with the bundle version, so a list saved under another
	/// bundle version does not match.
	/// </summary>
	private void _ReadLocalTplVersion()
	{
		bool isMatch = false;
		this._localTplVersion = EasySerializer.DeserializeObjectFromFile<TPLManager.TplVersion>("TPLConfig", GameConfig.BUNDLE_VERSION, out isMatch);
		// A missing or mismatched first read falls back to the data path.
		if (this._localTplVersion == null || !isMatch)
		{
			// The match flag of this second read is not checked again, so whatever it returns,
			// possibly null, becomes the local list.
			this._localTplVersion = EasySerializer.DeserializeObjectFromFile<TPLManager.TplVersion>(GameConfig.DATA_PATH, "TPLConfig", GameConfig.BUNDLE_VERSION, out isMatch);
		}
	}

	/// <summary>
	/// Writes the server version list once every queued table has been cached. Nothing in this
	/// class calls it, so it has to be called after the version reply has been handled; before that
	/// _shouldUpdateTpls is null.
	/// </summary>
	public void SaveTplVersion()
	{
		// Example: with data_vip and data_shop queued and only data_vip received, Exists finds
		// data_shop and nothing is saved. With nothing queued nothing is saved either, because the
		// saved versions already match.
		if (this._shouldUpdateTpls.Count > 0 && !this._shouldUpdateTpls.Exists((string it) => !this._updatedTpls.Contains(it)))
		{
			EasySerializer.SerializeObjectToFile(this._serverTplVersion, "TPLConfig", GameConfig.BUNDLE_VERSION);
		}
	}

	/// <summary>
	/// Runs with no server: the local versions stand in for the server's and nothing is fetched.
	/// Every table then comes from the cache or resources; with no saved versions (a first start),
	/// from resources.
	/// </summary>
	public void InitWhenSimulator()
	{
		// An empty queue makes _LoadTpls take the local branch for every table.
		this._shouldUpdateTpls = new List<string>();
		this._ReadLocalTplVersion();
		// The empty array fallback gives the later version lookups a list to search, and every
		// table version then resolves to null.
		this._serverTplVersion = this._localTplVersion ?? new TPLManager.TplVersion[0];
		this._LoadTpls();
	}

	/// <summary>
	/// Fills each versioned table either by sending its request (when queued) or by reading cache
	/// and then resources, then loads the three resource-only tables and localizes text. Queued
	/// tables stay unfilled until their replies arrive.
	/// </summary>
	private void _LoadTpls()
	{
		// Each block picks one path: the table is either queued and requested here, to be filled
		// by its handler, or loaded right now.
		if (this._shouldUpdateTpls.Contains("data_elite_break"))
		{
			ProtocolManager.instance.SendMessage(16024, null);
		}
		else
		{
			// This overload drops the match flag. In the server flow _CheckLocalTpl has already
			// confirmed these versions; under InitWhenSimulator a non-null read is used whatever
			// its version.
			this._eliteBreakTplItems = this._GetTPL<EliteBreakTplItem>("data_elite_break");
			if (this._eliteBreakTplItems == null)
			{
				// Both cache reads gave null, so the copy bundled with the game is used.
				this._eliteBreakTplItems = Resourcer.Get<EliteBreakTpl>("data_elite_break").tpls;
			}
		}
		if (this._shouldUpdateTpls.Contains("data_enchanting"))
		{
			ProtocolManager.instance.SendMessage(16001, null);
		}
		else
		{
			this._enchantingTplItems = this._GetTPL<EnchantingTplItem>("data_enchanting");
			if (this._enchantingTplItems == null)
			{
				this._enchantingTplItems = Resourcer.Get<EnchantingTpl>("data_enchanting").tpls;
			}
		}
		if (this._shouldUpdateTpls.Contains("client_data_skill"))
		{
			ProtocolManager.instance.SendMessage(16002, null);
		}
		else
		{
			this._skillTplItems = this._GetTPL<SkillTplItem>("client_data_skill");
			if (this._skillTplItems == null)
			{
				this._skillTplItems = Resourcer.Get<SkillTpl>("client_data_skill").tpls;
			}
		}
		if (this._shouldUpdateTpls.Contains("data_equips"))
		{
			ProtocolManager.instance.SendMessage(16003, null);
		}
		else
		{
			this._equipTplItems = this._GetTPL<EquipTplItem>("data_equips");
			if (this._equipTplItems == null)
			{
				this._equipTplItems = Resourcer.Get<EquipTpl>("data_equips").tpls;
			}
		}
		if (this._shouldUpdateTpls.Contains("data_hero_to_stone"))
		{
			ProtocolManager.instance.SendMessage(16004, null);
		}
		else
		{
			this._heroToStoneTplItems = this._GetTPL<HeroToStone>("data_hero_to_stone");
			if (this._heroToStoneTplItems == null)
			{
				this._heroToStoneTplItems = Resourcer.Get<HeroToStoneTpl>("data_hero_to_stone").tpls;
			}
		}
		if (this._shouldUpdateTpls.Contains("data_notice"))
		{
			ProtocolManager.instance.SendMessage(16005, null);
		}
		else
		{
			this._hornTplItems = this._GetTPL<HornList>("data_notice");
			if (this._hornTplItems == null)
			{
				this._hornTplItems = Resourcer.Get<HornTpl>("data_notice").tpls;
			}
		}
		if (this._shouldUpdateTpls.Contains("data_goods"))
		{
			ProtocolManager.instance.SendMessage(16006, null);
		}
		else
		{
			this._goodsTplItems = this._GetTPL<GoodsEntity>("data_goods");
			if (this._goodsTplItems == null)
			{
				this._goodsTplItems = Resourcer.Get<GoodsTpl>("data_goods").tpls;
			}
		}
		if (this._shouldUpdateTpls.Contains("client_data_color"))
		{
			ProtocolManager.instance.SendMessage(16008, null);
		}
		else
		{
			this._colorTplItems = this._GetTPL<EquipColor>("client_data_color");
			if (this._colorTplItems == null)
			{
				this._colorTplItems = Resourcer.Get<ColorTpl>("client_data_color").tpls;
			}
		}
		if (this._shouldUpdateTpls.Contains("data_player_init"))
		{
			ProtocolManager.instance.SendMessage(16009, null);
		}
		else
		{
			this._guideHeroIdTplItems = this._GetTPL<GuideHeroIdTPlItem>("data_player_init");
			if (this._guideHeroIdTplItems == null)
			{
				this._guideHeroIdTplItems = Resourcer.Get<GuideHeroIdTPl>("data_player_init").tpls;
			}
		}
		if (this._shouldUpdateTpls.Contains("data_lottery"))
		{
			ProtocolManager.instance.SendMessage(16010, null);
		}
		else
		{
			this._lotteryGoodsTplItems = this._GetTPL<LotteryGoodsTplItem>("data_lottery");
			if (this._lotteryGoodsTplItems == null)
			{
				this._lotteryGoodsTplItems = Resourcer.Get<LotteryGoodsTpl>("data_lottery").tpls;
			}
		}
		if (this._shouldUpdateTpls.Contains("data_vip"))
		{
			ProtocolManager.instance.SendMessage(16011, null);
		}
		else
		{
			this._vipTplItems = this._GetTPL<VipTplItem>("data_vip");
			if (this._vipTplItems == null)
			{
				this._vipTplItems = Resourcer.Get<VipTpl>("data_vip").tpls;
			}
		}
		if (this._shouldUpdateTpls.Contains("data_player"))
		{
			ProtocolManager.instance.SendMessage(16012, null);
		}
		else
		{
			this._playerLevelUpTplItems = this._GetTPL<PlayerLevelUpTplItem>("data_player");
			if (this._playerLevelUpTplItems == null)
			{
				this._playerLevelUpTplItems = Resourcer.Get<PlayerLevelUpTpl>("data_player").tpls;
			}
		}
		if (this._shouldUpdateTpls.Contains("client_data_openlimit"))
		{
			ProtocolManager.instance.SendMessage(16013, null);
		}
		else
		{
			this._openLimitTplItems = this._GetTPL<OpenLimitTplItem>("client_data_openlimit");
			if (this._openLimitTplItems == null)
			{
				this._openLimitTplItems = Resourcer.Get<OpenLimitTpl>("client_data_openlimit").tpls;
			}
		}
		if (this._shouldUpdateTpls.Contains("data_rank_pvp_reward"))
		{
			ProtocolManager.instance.SendMessage(16015, null);
		}
		else
		{
			this._pvpRewardTplItems = this._GetTPL<RewardItem>("data_rank_pvp_reward");
			if (this._pvpRewardTplItems == null)
			{
				// This resource type exposes its rows as rewardItemList rather than tpls.
				this._pvpRewardTplItems = Resourcer.Get<PvPRewardTpl>("data_rank_pvp_reward").rewardItemList;
			}
		}
		if (this._shouldUpdateTpls.Contains("client_data_shop_hint"))
		{
			ProtocolManager.instance.SendMessage(16016, null);
		}
		else
		{
			this._shopBossSpeakTplItems = this._GetTPL<ShopBossSpeakTplItem>("client_data_shop_hint");
			if (this._shopBossSpeakTplItems == null)
			{
				this._shopBossSpeakTplItems = Resourcer.Get<ShopBossSpeakTpl>("client_data_shop_hint").tpls;
			}
		}
		if (this._shouldUpdateTpls.Contains("data_diamond_exchange_coin"))
		{
			ProtocolManager.instance.SendMessage(16017, null);
		}
		else
		{
			this._coinExchangeItems = this._GetTPL<CoinExchangeItem>("data_diamond_exchange_coin");
			if (this._coinExchangeItems == null)
			{
				this._coinExchangeItems = Resourcer.Get<CoinExchange>("data_diamond_exchange_coin").tpls;
			}
		}
		if (this._shouldUpdateTpls.Contains("data_diamond_exchange_ps"))
		{
			ProtocolManager.instance.SendMessage(16018, null);
		}
		else
		{
			this._phyStrengthExchangeItems = this._GetTPL<PhyStrengthExchangeItem>("data_diamond_exchange_ps");
			if (this._phyStrengthExchangeItems == null)
			{
				this._phyStrengthExchangeItems = Resourcer.Get<PhyStrengthExchange>("data_diamond_exchange_ps").tpls;
			}
		}
		if (this._shouldUpdateTpls.Contains("data_shop"))
		{
			ProtocolManager.instance.SendMessage(16019, null);
		}
		else
		{
			this._shopCommodityTplItems = this._GetTPL<ShopCommodity>("data_shop");
			if (this._shopCommodityTplItems == null)
			{
				this._shopCommodityTplItems = Resourcer.Get<ShopCommodityTpl>("data_shop").tpls;
			}
		}
		if (this._shouldUpdateTpls.Contains("data_achievements"))
		{
			ProtocolManager.instance.SendMessage(16020, null);
		}
		else
		{
			this._taskTplItems = this._GetTPL<Tasklist>("data_achievements");
			if (this._taskTplItems == null)
			{
				this._taskTplItems = Resourcer.Get<TaskTpl>("data_achievements").tpls;
			}
		}
		if (this._shouldUpdateTpls.Contains("client_data_vip_hint"))
		{
			ProtocolManager.instance.SendMessage(16021, null);
		}
		else
		{
			this._vipIntroductionTplItems = this._GetTPL<VIPIntroduction>("client_data_vip_hint");
			if (this._vipIntroductionTplItems == null)
			{
				this._vipIntroductionTplItems = Resourcer.Get<VIPIntroductionTpl>("client_data_vip_hint").tpls;
			}
		}
		if (this._shouldUpdateTpls.Contains("client_data_activecopy_hint"))
		{
			ProtocolManager.instance.SendMessage(16022, null);
		}
		else
		{
			this._activityRewardTplItems = this._GetTPL<ActivityRewardItem>("client_data_activecopy_hint");
			if (this._activityRewardTplItems == null)
			{
				this._activityRewardTplItems = Resourcer.Get<ActivityReward>("client_data_activecopy_hint").tpls;
			}
		}
		// The activity table is requested on every run, whatever the queue holds, and it is never
		// read from cache here; _newActivityTplItems is filled only by its handler.
		ProtocolManager.instance.SendMessage(16025, null);
		if (this._shouldUpdateTpls.Contains("data_flash_card"))
		{
			ProtocolManager.instance.SendMessage(16026, null);
		}
		else
		{
			this._flashCardTplItems = this._GetTPL<FlashCardTplItem>("data_flash_card");
			if (this._flashCardTplItems == null)
			{
				this._flashCardTplItems = Resourcer.Get<FlashCardTpl>("data_flash_card").tpls;
			}
		}
		if (this._shouldUpdateTpls.Contains("data_seven_active"))
		{
			ProtocolManager.instance.SendMessage(16027, null);
		}
		else
		{
			this._sevenDaysTplItems = this._GetTPL<SevenDaysTplItem>("data_seven_active");
			if (this._sevenDaysTplItems == null)
			{
				this._sevenDaysTplItems = Resourcer.Get<SevenDaysTpl>("data_seven_active").tpls;
			}
		}
		if (this._shouldUpdateTpls.Contains("data_qte"))
		{
			ProtocolManager.instance.SendMessage(16028, null);
		}
		else
		{
			this._qteTplItems = this._GetTPL<QteTplItem>("data_qte");
			if (this._qteTplItems == null)
			{
				this._qteTplItems = Resourcer.Get<QteTpl>("data_qte").tpls;
			}
		}
		if (this._shouldUpdateTpls.Contains("data_box"))
		{
			ProtocolManager.instance.SendMessage(16029, null);
		}
		else
		{
			this._boxLotteryTplItems = this._GetTPL<BoxLotteryTplItem>("data_box");
			if (this._boxLotteryTplItems == null)
			{
				this._boxLotteryTplItems = Resourcer.Get<BoxLotteryTpl>("data_box").tpls;
			}
		}
		if (this._shouldUpdateTpls.Contains("data_rewards_pool"))
		{
			ProtocolManager.instance.SendMessage(16030, null);
		}
		else
		{
			this._lotteryRewardPoolItems = this._GetTPL<LotteryRewardPoolTplItem>("data_rewards_pool");
			if (this._lotteryRewardPoolItems == null)
			{
				this._lotteryRewardPoolItems = Resourcer.Get<LotteryRewardPoolTpl>("data_rewards_pool").tpls;
			}
		}
		if (this._shouldUpdateTpls.Contains("data_tips"))
		{
			ProtocolManager.instance.SendMessage(16031, null);
		}
		else
		{
			this._tipsTplItems = this._GetTPL<TipsTplItem>("data_tips");
			if (this._tipsTplItems == null)
			{
				this._tipsTplItems = Resourcer.Get<TipsTpl>("data_tips").tpls;
			}
		}
		// Always loaded from bundled resources, never versioned or fetched.
		this._heroBgTplItems = Resourcer.Get<HeroBgTpl>("HeroBgTpl").tpls;
		this._languageTplItems = Resourcer.Get<LanguageTpl>("LanguageTpl").tpls;
		this._paramsTplItems = Resourcer.Get<ParamsTpl>("ParamsTpl").tpls;
		// Localizes the tables loaded locally; this also sends a second activity request after the
		// one above.
		this._OnLanguageUpdate();
	}

	/// <summary>
	/// Silent on failure like the tips handler. The new rows do not clear _boxLotteryItems, so box
	/// lists parsed earlier keep their old contents.
	/// </summary>
	private void _OnBoxLotteryTplUpdate(int errCode, BoxLotteryTplItem[] down = null)
	{
		if (errCode != (int)SocketErrorCode.SUCCESSFUL)
		{
			return;
		}
		this._boxLotteryTplItems = down;
		this._SerializeObjectToFile(this._boxLotteryTplItems, "data_box", null);
	}

	private void _OnLotteryRewardPoolTplUpdate(int errCode, LotteryRewardPoolTplItem[] down)
	{
		if (errCode != (int)SocketErrorCode.SUCCESSFUL)
		{
			return;
		}
		this._lotteryRewardPoolItems = down;
		this._SerializeObjectToFile(this._lotteryRewardPoolItems, "data_rewards_pool", null);
	}

	/// <summary>
	/// Returns the goods list for a box id, parsing its content string the first time an id is
	/// asked for and caching the list, including an empty one for an unknown id.
	/// _boxLotteryTplItems must already be loaded, since Array.Find throws ArgumentNullException on
	/// a null array.
	/// </summary>
	public List<ItemGoods> GetBoxLotteryItems(int id)
	{
		if (!this._boxLotteryItems.ContainsKey(id))
		{
			// The list is stored before parsing, so an id with no config still returns an empty
			// list, and later calls neither look it up nor log again.
			this._boxLotteryItems.Add(id, new List<ItemGoods>());
			BoxLotteryTplItem boxLotteryTplItem = System.Array.Find<BoxLotteryTplItem>(this._boxLotteryTplItems, (BoxLotteryTplItem item) => item.id == id);
			if (boxLotteryTplItem != null)
			{
				// Strips the outer characters and splits between entries. Example:
				// "{{{101,2}},{{102,1}}}" becomes "{{101,2}},{{102,1}}", which splits into
				// "{{101,2}" and "{102,1}}".
				string[] entries = boxLotteryTplItem.content.Substring(1, boxLotteryTplItem.content.Length - 2).Split(new string[]
				{
					"},{"
				}, StringSplitOptions.RemoveEmptyEntries);
				for (int i = 0; i < entries.Length; i++)
				{
					// Strips one character from each end and keeps the text before any "},":
					// "{{101,2}" gives "{101,2" and "{102,1}}" gives "102,1}".
					string text = entries[i].Substring(1, entries[i].Length - 2).Split(new string[]
					{
						"},"
					}, StringSplitOptions.RemoveEmptyEntries)[0];
					// Trimming the braces and wrapping the result in brackets turns "{101,2" into
					// "[101,2]", which JsonReader reads as the int array [101, 2].
					text = text.Trim(new char[]
					{
						'{',
						'}'
					});
					text = text.Insert(0, "[");
					text += "]";
					// values[0] is the goods id and values[1] the count. The count is cast to
					// ushort, so in an unchecked context 70000 becomes 4464.
					int[] values = JsonReader.Deserialize<int[]>(text);
					this._boxLotteryItems[id].Add(new ItemGoods
					{
						goodsId = values[0],
						goodsEntity = ItemManager.instance.GetGoodsEntity(values[0]),
						num = (ushort)values[1]
					});
				}
			}
			else
			{
				// Logged only once per id, because the empty list added above keeps later calls
				// out of this branch.
				Debug.LogError("找不到id" + id + "的宝箱配置");
			}
		}
		return this._boxLotteryItems[id];
	}

	/// <summary>
	/// Receives the activity rows requested by _LoadTpls and by each language change, so this runs
	/// at least once per load and again after every language switch.
	/// </summary>
	private void _OnNewActivityTplUpdate(int errCode, Activity[] down = null)
	{
		if (errCode != (int)SocketErrorCode.SUCCESSFUL)
		{
			Log.Error("配置更新失败data_activity:" + errCode);
			return;
		}
		this._newActivityTplItems = down;
		this._SerializeObjectToFile(this.newActivityTplItems, "data_activity", null);
	}

	private void _OnFlashCardTplItemsUpdate(int errCode, FlashCardTplItem[] down = null)
	{
		if (errCode != (int)SocketErrorCode.SUCCESSFUL)
		{
			Log.Error("配置更新失败data_flash_card:" + errCode);
			return;
		}
		this._flashCardTplItems = down;
		this._SerializeObjectToFile(this.flashCardTplItems, "data_flash_card", null);
	}

	private void _OnSevenDaysTPLUpdate(int errCode, SevenDaysTplItem[] down = null)
	{
		if (errCode != (int)SocketErrorCode.SUCCESSFUL)
		{
			Log.Error("配置更新失败data_seven_active:" + errCode);
			return;
		}
		this._sevenDaysTplItems = down;
		this._SerializeObjectToFile(this.sevenDaysTplItems, "data_seven_active", null);
	}

	private void _OnQteTPLUpdate(int errCode, QteTplItem[] down = null)
	{
		if (errCode != (int)SocketErrorCode.SUCCESSFUL)
		{
			Log.Error("配置更新失败data_qte:" + errCode);
			return;
		}
		this._qteTplItems = down;
		this._SerializeObjectToFile(this.qteTplItems, "data_qte", null);
		// Localizes the rows here because _OnLanguageUpdate ran at the end of _LoadTpls before
		// these rows existed; without this, fetched QTE rows would lack their text until the next
		// language change.
		if (this._qteTplItems != null)
		{
			QteTplItem[] qteTplItems = this._qteTplItems;
			for (int i = 0; i < qteTplItems.Length; i++)
			{
				QteTplItem qteTplItem = qteTplItems[i];
				qteTplItem.str_qte_name = OTManager.Get("cfg_qte_" + qteTplItem.id + "str_qte_name", new string[0]);
				qteTplItem.str_gain_rule = OTManager.Get("cfg_qte_" + qteTplItem.id + "_str_gain_rule", new string[0]);
				qteTplItem.str_desc = OTManager.Get("cfg_qte_" + qteTplItem.id + "_str_desc", new string[0]);
			}
		}
	}

	private void _OnActivityRewardTplUpdate(int errCode, ActivityRewardItem[] down = null)
	{
		if (errCode != (int)SocketErrorCode.SUCCESSFUL)
		{
			Log.Error("配置更新失败client_data_activecopy_hint:" + errCode);
			return;
		}
		this._activityRewardTplItems = down;
		this._SerializeObjectToFile(this.activityRewardTplItems, "client_data_activecopy_hint", null);
		// Same reason as for the QTE rows: fetched rows get their localized names here rather than
		// waiting for a language change.
		if (this._activityRewardTplItems != null)
		{
			ActivityRewardItem[] activityRewardTplItems = this._activityRewardTplItems;
			for (int i = 0; i < activityRewardTplItems.Length; i++)
			{
				ActivityRewardItem activityRewardItem = activityRewardTplItems[i];
				activityRewardItem.name = OTManager.Get("client_cfg_activecopy_hint_" + activityRewardItem.id + "_name", new string[0]);
			}
		}
	}

	private void _OnVipIntroductionTplUpdate(int errCode, VIPIntroduction[] down = null)
	{
		if (errCode != (int)SocketErrorCode.SUCCESSFUL)
		{
			Log.Error("配置更新失败client_data_vip_hint:" + errCode);
			return;
		}
		this._vipIntroductionTplItems = down;
		this._SerializeObjectToFile(this.vipIntroductionTplItems, "client_data_vip_hint", null);
		// Fetched rows get their VIP text here, by the same level-based key that _OnLanguageUpdate
		// uses.
		if (this._vipIntroductionTplItems != null)
		{
			VIPIntroduction[] vipIntroductionTplItems = TPLManager.instance.vipIntroductionTplItems;
			for (int i = 0; i < vipIntroductionTplItems.Length; i++)
			{
				VIPIntroduction vipIntroduction = vipIntroductionTplItems[i];
				vipIntroduction.Vip_Introduction = OTManager.Get("client_cfg_vip_hint_" + vipIntroduction.Vip_Level + "_desc", new string[0]);
			}
		}
	}

	private void _OnTaskTplUpdate(int errCode, Tasklist[] down = null)
	{
		if (errCode != (int)SocketErrorCode.SUCCESSFUL)
		{
			Log.Error("配置更新失败data_achievements:" + errCode);
			return;
		}
		this._taskTplItems = down;
		this._SerializeObjectToFile(this.taskTplItems, "data_achievements", null);
	}

	/// <summary>
	/// Converts the server rows into ShopCommodity items field by field, including each extra
	/// reward, then caches them. An empty reply skips the conversion, but the current array, null
	/// if none was loaded, is still written under the new version and counted as updated.
	/// </summary>
	private void _OnShopCommodityUpdate(int errCode, ShopCommodityTplDown[] down = null)
	{
		if (errCode == (int)SocketErrorCode.SUCCESSFUL)
		{
			if (down.Length > 0)
			{
				// Declared outside the try block so the error log can name the row that failed;
				// for example, a null extra_rewards on the third row throws on its Length and logs
				// i as 2.
				int i = 0;
				try
				{
					// The field is replaced before copying, so if copying throws it holds this
					// new, partly filled array.
					this._shopCommodityTplItems = new ShopCommodity[down.Length];
					for (i = 0; i < down.Length; i++)
					{
						this.shopCommodityTplItems[i] = new ShopCommodity();
						this.shopCommodityTplItems[i].commodity_id = down[i].commodity_id;
						this.shopCommodityTplItems[i].type_id = down[i].type_id;
						this.shopCommodityTplItems[i].commodity_name = down[i].commodity_name;
						this.shopCommodityTplItems[i].shoptype = down[i].shoptype;
						this.shopCommodityTplItems[i].commidity_flag = down[i].commidity_flag;
						this.shopCommodityTplItems[i].currency_type = down[i].currency_type;
						this.shopCommodityTplItems[i].price = down[i].price;
						this.shopCommodityTplItems[i].discount = down[i].discount;
						this.shopCommodityTplItems[i].extra_rewards = new ShopCommodity.ExtraRewards[down[i].extra_rewards.Length];
						for (int j = 0; j < this.shopCommodityTplItems[i].extra_rewards.Length; j++)
						{
							this.shopCommodityTplItems[i].extra_rewards[j] = new ShopCommodity.ExtraRewards();
							this.shopCommodityTplItems[i].extra_rewards[j].index = down[i].extra_rewards[j].index;
							this.shopCommodityTplItems[i].extra_rewards[j].rewardsNum = down[i].extra_rewards[j].rewardsNum;
						}
					}
				}
				catch (Exception ex)
				{
					Log.Error(string.Concat(new object[]
					{
						"配置重组失败data_shop:i",
						i,
						", ",
						ex.Message
					}));
					// Nothing is cached nor counted as updated, so the table is fetched again.
					return;
				}
			}
			this._SerializeObjectToFile(this.shopCommodityTplItems, "data_shop", null);
			return;
		}
		Log.Error("配置更新失败data_shop:" + errCode);
	}

	/// <summary>
	/// Typical plain handler: on failure it logs and keeps the earlier array; on success it stores
	/// the rows as received, caches them under the server version and marks the table updated.
	/// </summary>
	private void _OnPsExchangeTplUpdate(int errCode, PhyStrengthExchangeItem[] down = null)
	{
		if (errCode != (int)SocketErrorCode.SUCCESSFUL)
		{
			Log.Error("配置更新失败data_diamond_exchange_ps:" + errCode);
			return;
		}
		this._phyStrengthExchangeItems = down;
		this._SerializeObjectToFile(this.phyStrengthExchangeItems, "data_diamond_exchange_ps", null);
	}

	private void _OnCoinExchangeTplUpdate(int errCode, CoinExchangeItem[] down = null)
	{
		if (errCode != (int)SocketErrorCode.SUCCESSFUL)
		{
			Log.Error("配置更新失败data_diamond_exchange_coin:" + errCode);
			return;
		}
		this._coinExchangeItems = down;
		this._SerializeObjectToFile(this.coinExchangeItems, "data_diamond_exchange_coin", null);
	}

	private void _OnShopBossSpeakTplUpdate(int errCode, ShopBossSpeakTplItem[] down = null)
	{
		if (errCode != (int)SocketErrorCode.SUCCESSFUL)
		{
			Log.Error("配置更新失败client_data_shop_hint:" + errCode);
			return;
		}
		this._shopBossSpeakTplItems = down;
		this._SerializeObjectToFile(this.shopBossSpeakTplItems, "client_data_shop_hint", null);
	}

	private void _OnPVPRewardTplUpdate(int errCode, RewardItem[] down = null)
	{
		if (errCode != (int)SocketErrorCode.SUCCESSFUL)
		{
			Log.Error("配置更新失败data_rank_pvp_reward:" + errCode);
			return;
		}
		this._pvpRewardTplItems = down;
		this._SerializeObjectToFile(this.pvpRewardTplItems, "data_rank_pvp_reward", null);
	}

	private void _OnOpenLimitTplUpdate(int errCode, OpenLimitTplItem[] down = null)
	{
		if (errCode != (int)SocketErrorCode.SUCCESSFUL)
		{
			Log.Error("配置更新失败client_data_openlimit:" + errCode);
			return;
		}
		this._openLimitTplItems = down;
		this._SerializeObjectToFile(this.openLimitTplItems, "client_data_openlimit", null);
	}

	private void _OnPlayerLevelTplUpdate(int errCode, PlayerLevelUpTplItem[] down = null)
	{
		if (errCode != (int)SocketErrorCode.SUCCESSFUL)
		{
			Log.Error("配置更新失败data_player:" + errCode);
			return;
		}
		this._playerLevelUpTplItems = down;
		this._SerializeObjectToFile(this.playerLevelUpTplItems, "data_player", null);
	}

	private void _OnVipTplUpdate(int errCode, VipTplItem[] down = null)
	{
		if (errCode != (int)SocketErrorCode.SUCCESSFUL)
		{
			Log.Error("配置更新失败data_vip:" + errCode);
			return;
		}
		this._vipTplItems = down;
		this._SerializeObjectToFile(this.vipTplItems, "data_vip", null);
	}

	/// <summary>
	/// An empty reply keeps the earlier array and is not recorded as updated, so while data_lottery
	/// is queued SaveTplVersion will not write the version list in this session.
	/// </summary>
	private void _OnLotteryGoodsTplUpdate(int errCode, LotteryGoodsTplItem[] down = null)
	{
		if (errCode == (int)SocketErrorCode.SUCCESSFUL)
		{
			if (down.Length > 0)
			{
				this._lotteryGoodsTplItems = down;
				this._SerializeObjectToFile(this.lotteryGoodsTplItems, "data_lottery", null);
			}
			return;
		}
		Log.Error("配置更新失败data_lottery:" + errCode);
	}

	private void _OnGuideHeroTplUpdate(int errCode, GuideHeroIdTPlItem[] down = null)
	{
		if (errCode != (int)SocketErrorCode.SUCCESSFUL)
		{
			Log.Error("配置更新失败data_player_init:" + errCode);
			return;
		}
		this._guideHeroIdTplItems = down;
		this._SerializeObjectToFile(this.guideHeroIdTplItems, "data_player_init", null);
	}

	/// <summary>
	/// Copies each color row into a new EquipColor before caching. An empty reply leaves the
	/// earlier array but still writes it under the new version and marks the table updated.
	/// </summary>
	private void _OnColorTplUpdate(int errCode, EquipColor[] down = null)
	{
		if (errCode == (int)SocketErrorCode.SUCCESSFUL)
		{
			if (down.Length > 0)
			{
				this._colorTplItems = new EquipColor[down.Length];
				for (int i = 0; i < down.Length; i++)
				{
					this.colorTplItems[i] = new EquipColor();
					this.colorTplItems[i].colorType = down[i].colorType;
					this.colorTplItems[i].color = down[i].color;
				}
			}
			this._SerializeObjectToFile(this.colorTplItems, "client_data_color", null);
			return;
		}
		Log.Error("配置更新失败client_data_color:" + errCode);
	}

	private void _OnGoodsTplUpdate(int errCode, GoodsEntity[] down = null)
	{
		if (errCode != (int)SocketErrorCode.SUCCESSFUL)
		{
			Log.Error("配置更新失败data_goods:" + errCode);
			return;
		}
		this._goodsTplItems = down;
		this._SerializeObjectToFile(this.goodsTplItems, "data_goods", null);
	}

	private void _OnHornUpdate(int errCode, HornList[] down = null)
	{
		if (errCode != (int)SocketErrorCode.SUCCESSFUL)
		{
			Log.Error("配置更新失败data_notice:" + errCode);
			return;
		}
		this._hornTplItems = down;
		this._SerializeObjectToFile(this.hornTplItems, "data_notice", null);
	}

	private void _OnHeroToStoneTplUpdate(int errCode, HeroToStone[] down = null)
	{
		if (errCode != (int)SocketErrorCode.SUCCESSFUL)
		{
			Log.Error("配置更新失败data_hero_to_stone:" + errCode);
			return;
		}
		this._heroToStoneTplItems = down;
		this._SerializeObjectToFile(this.heroToStoneTplItems, "data_hero_to_stone", null);
	}

	/// <summary>
	/// Copies each row into the EquipTplItem type that the field, the getter and the cache file
	/// use. An empty reply skips the copy, yet the current array is still cached and marked
	/// updated.
	/// </summary>
	private void _OnEquipTplUpdate(int errCode, EquipTplDown[] down = null)
	{
		if (errCode == (int)SocketErrorCode.SUCCESSFUL)
		{
			if (down.Length > 0)
			{
				this._equipTplItems = new EquipTplItem[down.Length];
				for (int i = 0; i < down.Length; i++)
				{
					this.equipTplItems[i] = new EquipTplItem();
					this.equipTplItems[i].id = down[i].id;
					this.equipTplItems[i].name = down[i].name;
					this.equipTplItems[i].desc = down[i].desc;
					this.equipTplItems[i].icon = down[i].icon;
					this.equipTplItems[i].strength = down[i].strength;
					this.equipTplItems[i].intelligence = down[i].intelligence;
					this.equipTplItems[i].agility = down[i].agility;
					this.equipTplItems[i].maxhealth = down[i].maxhealth;
					this.equipTplItems[i].maxenergy = down[i].maxenergy;
					this.equipTplItems[i].attack = down[i].attack;
					this.equipTplItems[i].magic = down[i].magic;
					this.equipTplItems[i].defense = down[i].defense;
					this.equipTplItems[i].antimagic = down[i].antimagic;
					this.equipTplItems[i].phycrit = down[i].phycrit;
					this.equipTplItems[i].magiccrit = down[i].magiccrit;
					this.equipTplItems[i].hpspeed = down[i].hpspeed;
					this.equipTplItems[i].mpspeed = down[i].mpspeed;
					this.equipTplItems[i].phypen = down[i].phypen;
					this.equipTplItems[i].magicpen = down[i].magicpen;
					this.equipTplItems[i].vampire = down[i].vampire;
					this.equipTplItems[i].cure = down[i].cure;
					this.equipTplItems[i].dodge = down[i].dodge;
					this.equipTplItems[i].energycostdec = down[i].energycostdec;
					this.equipTplItems[i].attackdistance = down[i].attackdistance;
					this.equipTplItems[i].attackspeed = down[i].attackspeed;
					this.equipTplItems[i].movespeed = down[i].movespeed;
					this.equipTplItems[i].forgingcost = down[i].forgingcost;
					this.equipTplItems[i].forginglevel = down[i].forginglevel;
					this.equipTplItems[i].lvup_need_coin = down[i].lvup_need_coin;
					this.equipTplItems[i].lvup_need_items = down[i].lvup_need_items;
					this.equipTplItems[i].gradeColor = down[i].gradeColor;
				}
			}
			this._SerializeObjectToFile(this.equipTplItems, "data_equips", null);
			return;
		}
		Log.Error("配置更新失败data_equips:" + errCode);
	}

	/// <summary>
	/// Copies each row into a SkillTplItem, the type the local cache and the resource fallback
	/// hold; the empty-reply behavior matches the equip handler.
	/// </summary>
	private void _OnSkillTplUpdate(int errCode, SkillTplDown[] down = null)
	{
		if (errCode == (int)SocketErrorCode.SUCCESSFUL)
		{
			if (down.Length > 0)
			{
				this._skillTplItems = new SkillTplItem[down.Length];
				for (int i = 0; i < down.Length; i++)
				{
					this.skillTplItems[i] = new SkillTplItem();
					this.skillTplItems[i].id = down[i].id;
					this.skillTplItems[i].hero_id = down[i].hero_id;
					this.skillTplItems[i].positon = down[i].positon;
					this.skillTplItems[i].base_lvup_coin = down[i].base_lvup_coin;
					this.skillTplItems[i].coin_bylv = down[i].coin_bylv;
					this.skillTplItems[i].base_display = down[i].base_display;
					this.skillTplItems[i].display_bylv = down[i].display_bylv;
					this.skillTplItems[i].name = down[i].name;
					this.skillTplItems[i].desc = down[i].desc;
					this.skillTplItems[i].detail_desc = down[i].detail_desc;
					this.skillTplItems[i].icon = down[i].icon;
					this.skillTplItems[i].hurt = down[i].hurt;
					this.skillTplItems[i].skill_property_add = down[i].skill_property_add;
				}
			}
			this._SerializeObjectToFile(this.skillTplItems, "client_data_skill", null);
			return;
		}
		Log.Error("配置更新失败client_data_skill:" + errCode);
	}

	/// <summary>
	/// Copies the five fields of each row into a new EnchantingTplItem, then calls
	/// ClearEnchantingData on it once those fields are set; the empty-reply behavior matches the
	/// equip handler.
	/// </summary>
	private void _OnEnchantingTplUpdate(int errCode, EnchantingTplDown[] down = null)
	{
		if (errCode == (int)SocketErrorCode.SUCCESSFUL)
		{
			if (down.Length > 0)
			{
				this._enchantingTplItems = new EnchantingTplItem[down.Length];
				for (int i = 0; i < down.Length; i++)
				{
					this.enchantingTplItems[i] = new EnchantingTplItem();
					this.enchantingTplItems[i].equip_grade = down[i].equip_grade;
					this.enchantingTplItems[i].enchanting_exp = down[i].enchanting_exp;
					this.enchantingTplItems[i].enchanting_cost = down[i].enchanting_cost;
					this.enchantingTplItems[i].convert_rate = down[i].convert_rate;
					this.enchantingTplItems[i].diamond_cost = down[i].diamond_cost;
					this.enchantingTplItems[i].ClearEnchantingData();
				}
			}
			this._SerializeObjectToFile(this.enchantingTplItems, "data_enchanting", null);
			return;
		}
		Log.Error("配置更新失败data_enchanting:" + errCode);
	}

	private void _OnEliteTplUpdate(int errCode, EliteBreakTplItem[] down = null)
	{
		if (errCode != (int)SocketErrorCode.SUCCESSFUL)
		{
			Log.Error("配置更新失败data_elite_break:" + errCode);
			return;
		}
		this._eliteBreakTplItems = down;
		this._SerializeObjectToFile(this.eliteBreakTplItems, "data_elite_break", null);
	}

	/// <summary>
	/// Writes a table to its cache file stamped with a version and records it as updated for
	/// SaveTplVersion. Every caller shown passes no md5, so the server version of that name is
	/// used.
	/// </summary>
	private void _SerializeObjectToFile(object serializableObject, string name, string md5 = null)
	{
		if (string.IsNullOrEmpty(md5))
		{
			// The name must be in _serverTplVersion: a missing name makes Find return null and
			// reading .version then throws NullReferenceException.
			md5 = System.Array.Find<TPLManager.TplVersion>(this._serverTplVersion, (TPLManager.TplVersion it) => it.tpl == name).version;
		}
		EasySerializer.SerializeObjectToFile(serializableObject, name, md5);
		// Recorded only after the write call has returned, so a write that throws does not count
		// the table as updated.
		this._updatedTpls.Add(name);
	}

	/// <summary>
	/// Convenience overload for callers that ignore whether the version matched.
	/// </summary>
	private T[] _GetTPL<T>(string name)
	{
		bool isMatch = false;
		return this._GetTPL<T>(name, out isMatch);
	}

	/// <summary>
	/// Reads the table from the cache, checked against the server's version. If it is missing or
	/// stale, it tries the data path. isMatch reports whether the version of the returned data
	/// matched. The result may be non-null with isMatch false.
	/// </summary>
	private T[] _GetTPL<T>(string name, out bool isMatch)
	{
		// A name absent from the version list gives a null version; under InitWhenSimulator with
		// no saved list, every name does.
		string version = System.Array.Find<TPLManager.TplVersion>(this._serverTplVersion, (TPLManager.TplVersion it) => it.tpl == name)?.version;
		// The cache path is tried first; the data path is read only when that gives nothing or a
		// version mismatch, and its result is returned either way.
		T[] result = EasySerializer.DeserializeObjectFromFile<T>(GameConfig.CACHE_ASSETS_PATH, name, version, out isMatch);
		if (result == null || !isMatch)
		{
			result = EasySerializer.DeserializeObjectFromFile<T>(GameConfig.DATA_PATH, name, version, out isMatch);
		}
		return result;
	}

	/// <summary>
	/// Looks a key up in the params table, which is loaded from resources by _LoadTpls. Returns
	/// null before that load or when the key is absent; with duplicate keys the first row wins.
	/// </summary>
	public string GetParamsValue(string key)
	{
		if (this._paramsTplItems != null)
		{
			ParamsTplItem paramsTplItem = System.Array.Find<ParamsTplItem>(this._paramsTplItems, (ParamsTplItem it) => it.key == key);
			if (paramsTplItem != null)
			{
				return paramsTplItem.value;
			}
		}
		return null;
	}

	/// <summary>
	/// Parses the value as an int: "15" gives 15, while a missing key, an empty value or a table
	/// that is not yet loaded gives 0. A non-numeric value such as "abc" makes int.Parse throw
	/// FormatException.
	/// </summary>
	public int GetIntParamsValue(string key)
	{
		string paramsValue = this.GetParamsValue(key);
		if (!string.IsNullOrEmpty(paramsValue))
		{
			return int.Parse(paramsValue);
		}
		return 0;
	}
}
