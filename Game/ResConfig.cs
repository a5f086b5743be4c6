/// <summary>
/// Defines, as string constants, the names and path fragments for data templates, audio clips,
/// scenes, UI panels, effects and sprites, grouped loosely by the prefix of each identifier. Apart
/// from the constants, it holds a two-member SceneName enum and two public static arrays: RESDIR
/// with folder prefixes and TPL_LANS_PREFIX with file-name prefixes. It has no methods and no
/// instance state, so callers read members straight off the type. A const value is copied into each
/// assembly that uses it when that assembly is compiled, so an edit takes effect only where code is
/// rebuilt. The arrays are read at run time and, since they are not readonly, any code can replace
/// them or change their entries.
/// </summary>
public class ResConfig
{
    /// <summary>
    /// 资源地址
    /// </summary>

    //语言TPL目录
    public const string TPL_LANS_ROOT = "TPL/TPLOT/";

    //玩家姓名
    public const string TPL_PLAYERNAME_NAME = "PlayerNameTpl";
    //公告
    public const string TPL_NOTICE = "AnnouncementTpl";
    /// <summary>
    /// Template names in this class use two styles: CamelCase values such as "BookChapterTpl" and
    /// "AllHeroData", and lower-case values with a data_ or client_data_ prefix further down.
    /// Default C# string equality is ordinal and case-sensitive, so these values are not
    /// interchangeable by case.
    /// </summary>
    public const string TPL_BOOK_CHAPTER = "BookChapterTpl";

    /// <summary>
    /// This value and the one below it are the only names in this group that do not end in "Tpl" or
    /// use a lower-case data prefix.
    /// </summary>
    public const string TPL_ALL_HERO_DATA = "AllHeroData";
    public const string TPL_DOTA_BG = "DotaBackground";

    //全回合章节数据
    public const string TPL_ALL_TURN_CHAPTERS = "AllTurnChapters";
    //超级抽卡
    public const string TPL_SUPER_SHOP = "SuperShopTpl";
    //活跃度商店
    public const string TPL_ACTIVITY_TPL = "data_activity";
    //FaceBook活动
    public const string TPL_FACEBOOK_CONFIG_TPL = "FaceBookConfigTpl";

    /// <summary>
    /// Audio values are bare clip names with no folder and no extension. The "AUDIO/" folder prefix
    /// is kept apart as the first entry of RESDIR.
    /// </summary>
    public const string AUDIO_LOGIN_A = "login_a";           //音效
    public const string AUDIO_LOGIN_B = "login_b";           //音效
    public const string AUDIO_ADVANCE = "Advance";           //进阶
    public const string AUDIO_LOGIN_BGM = "LoginBGM";         //login界面BGM
    public const string AUDIO_BGM = "BGM";                //bgm
    public const string AUDIO_FIGHT_BGM = "FightBGM";       //战斗BGM
    public const string AUDIO_CANCLE = "Cancle";            //取消
    public const string AUDIO_CLICK_FIGHT = "ClickFight";     //聚焦战名称
    public const string AUDIO_CLICK_TUTORIALS_NOTICE = "ClickTutorialsNotice";//出现教程提示语
    public const string AUDIO_CLOSE = "Close";             //关闭
    public const string AUDIO_HERO_LEVELUP = "puluoskill1";  //英雄升级
    public const string AUDIO_EQUIP_ITEM = "EquipItem";      //装备物品【hero磨刀】
    public const string AUDIO_MAKE_EQUIP = "MakeEquit";      //制作装备
    public const string AUDIO_EVOLUTION_SUCCESS = "Evolution";  //进化成功
    public const string AUDIO_FIGHT_VICTOR = "FightVictory";   //战斗胜利
    public const string AUDIO_FINISH_TASK = "FinishTask";    //完成任务[打卡]
    public const string AUDIO_FLIPBOOK = "FlipBook";       //翻书
    public const string AUDIO_HINTNOTICE = "HintNotice";     //提示[提示文字（千手）（飘卡）]
    /// <summary>
    /// This holds the same value as AUDIO_CANCLE, "Cancle", so both identifiers name one clip. To
    /// give OK its own sound, this value must change while AUDIO_CANCLE stays as it is.
    /// </summary>
    public const string AUDIO_OK = "Cancle";              //OK
    public const string AUDIO_GET_REWARD = "OpenReward";     //领取战功奖励【战功奖励（胜利旋转）】
    public const string AUDIO_RECOVER_PHY = "RecoverPhy";    //增加体力
    public const string AUDIO_RETURN = "Return";           //返回
    public const string AUDIO_SALEGOOD = "SaleGood";         //物品出售
    public const string AUDIO_CHEER = "Cheer";             //欢呼声
    public const string AUDIO_FAILD = "Fail";       //失败音效
    public const string AUDIO_LOGO = "Logo";             //logo界面音效
    /// <summary>
    /// Unlike the other audio names, this value is all lower case.
    /// </summary>
    public const string AUDIO_QTE_BTN = "qte";

    /// <summary>
    /// The two scene strings differ only by the "GUI_" prefix. Neither is tied to the SceneName
    /// enum below, so renaming an enum member leaves these strings unchanged, and the reverse also
    /// holds.
    /// </summary>
    public const string SCENE_GAME = "SCENE_Game";
    public const string GUI_SCENE_GAME = "GUI_SCENE_Game";

    /// <summary>
    /// The members take implicit values by declaration order: Login is 0 and Game is 1. Inserting a
    /// member ahead of Game shifts its number, which matters anywhere the enum is cast to int or
    /// saved as a number. The enum is nested, so outside code writes ResConfig.SceneName.Game.
    /// </summary>
    public enum SceneName
    {
        Login,
        Game,
    }

    //启动面板资源 / 等待面板 / 闪光 / 提示浮动文字
    public const string GUI_SPLASH_1 = "GUI_Splash_1";
    public const string GUI_SPLASH_2 = "GUI_Splash_2";
    //游戏logo
    public const string GUI_LOGO = "GUI_Logo";
    //载入面板
    public const string GUI_LOAD_PANEL = "GUI_Load";

    /// <summary>
    /// Effect values do not follow one pattern. This one is "barLoading_fx", EQUIP_FX is "EquipFX",
    /// and the rest here start with "FX_".
    /// </summary>
    public const string FX_LOAD = "barLoading_fx";

    public const string GUI_SERVER_SELECT_PANEL = "GUI_SelectServer";
    public const string FX_ADVANCED = "FX_Advanced";
    public const string FX_LOTTERY = "FX_Lottery";
    /// <summary>
    /// The bronze and gold variants are FX_LOTTERY's value with "_bronze" or "_gold" appended, so
    /// the three names sort together.
    /// </summary>
    public const string FX_LOTTERY_BRONZE = "FX_Lottery_bronze";
    public const string FX_LOTTERY_GOLD = "FX_Lottery_gold";
    public const string EQUIP_FX = "EquipFX";

    public const string GUI_SHOW = "GUI_SHOW";

    public const string GUI_LOTTERY_HERO_SHOW = "GUI_Lottery_Hero_Show";
    /// <summary>
    /// Identifier case varies across this class (GUI_LoginPrepareProgressPanel next to
    /// GUI_MOVEICON). The value, not the identifier, is the string other code receives.
    /// </summary>
    public const string GUI_LoginPrepareProgressPanel = "GUI_LoginPrepareProgressPanel"; //进度条(连接服/资源加载)
    //道具图标
    public const string GUI_MOVEICON = "GUI_MoveIcon";
    //布阵
    public const string GUI_FORMATION_PANEL = "GUI_FormationPanel";
    public const string GUI_GUILD_ATTACK_FORMATION_PANEL = "GUI_GuildAttackFormationPanel";
    //英雄界面
    public const string GUI_HERO_PANEL = "GUI_HeroPanel";
    //玩家图鉴
    public const string GUI_HERO_ALTAS_PANEL = "GUI_HeroAltas";
    //图鉴详细
    public const string GUI_HERO_DETAIL_PANEL = "GUI_HeroDetailedInfoPanel";

    public const string GUI_RIGHT_LEFT_PANEL = "GUI_RightAndLeftPanel";

    //英雄单个详细
    public const string GUI_ONE_HERO_DETAIL_PANEL = "GUI_OneHeroDetailPanel";
    //技能详细
    public const string GUI_SKILL_PANEL = "GUI_SkillPanel";
    //挖魂晶石
    public const string GUI_GETSOULSTONE = "GUI_GetSoulStone";
    //经验奖励
    public const string GUI_EXPRIENCEPANEL = "GUI_ExperiencePanel";
    //交换技能位置
    public const string GUI_EXCHANGESKILLPANEL = "GUI_ExchangeSkillPanel";
    //进化成功专用框
    public const string GUI_EVOLUTIONSUCCESSPANEL = "GUI_EvolutionSuccessPanel";
    public const string GUI_ADVANCESUCCESSPANEL = "GUI_AdvanceSuccessPanel";
    public const string GUI_GET_NEW_HERO_PANEL = "GUI_GetNewHeroPanel";
    public const string GUI_NEW_HERO_ANIMATION_PANEL = "GUI_NewHeroAnimationPanel";

    //设置面板
    public const string GUI_SETUP = "GUI_SetupPanel";
    //绑定邮箱
    public const string GUI_BIND_MAIL = "GUI_BindMail";
    //等待输入邮箱
    public const string GUI_MAIL_BINDED = "GUI_MailBindedPanel";
    //绑定邮箱成功
    public const string GUI_BIND_MAIL_SUCCESS = "GUI_BindMailSuccess";
    //成功发送密码(废弃)
    public const string GUI_PSD_SEND = "GUI_PsdSend";

    //登陆面板
    public const string GUI_ENTER = "GUI_Entry";

    public const string GUI_CHANGE_ACCOUNT = "GUI_ChangeAccount";
    public const string GUI_BACK_PSD_BY_MAIL = "GUI_BackPsdByMail";

    //系统提示框 / 提示框 / 全屏遮更信息提示 / 玩家登陆提示
    public const string GUI_ALERT = "GUI_Alert";
    /// <summary>
    /// The three alert values share the stem "GUI_Alert" and differ only by suffix: none, "_NoBtn"
    /// or "_BtnOK".
    /// </summary>
    public const string GUI_ALERT_NOBTN = "GUI_Alert_NoBtn";
    public const string GUI_ALERT_BTNOK = "GUI_Alert_BtnOK";
    public const string GUI_NOTIFY = "GUI_Notify";
    //遮罩
    public const string GUI_MASK = "GUI_Mask";
    /// <summary>
    /// GUI_MASK is "GUI_Mask", and this value adds "WithOutPanel". The two touch-blocking names
    /// below differ only by "Spe".
    /// </summary>
    public const string GUI_MASK_WITHOUTPANEL = "GUI_MaskWithOutPanel";
    public const string GUI_DISABLE_TOUCH = "GUI_DisableTouch";
    public const string GUI_SPE_DISABLE_TOUCH = "GUI_SpeDisableTouch";
    //爆出效果(废弃)
    public const string GUI_HINT = "GUI_Hint";

    //设置
    public const string GUI_SYSTEM_SETING_PANEL = "GUI_SystemSetingPanel";
    //兑换码输入
    public const string GUI_EXCHANGE_CODE_PANEL = "GUI_ExchangeCodeInputPanel";

    //连接服务器
    public const string GUI_CONNECT_PANEL = "GUI_Connect";

    //语言设置
    public const string GUI_SystemLanguageSetting = "GUI_SystemLanguageSetting";

    //副本领取奖励
    public const string GUI_COPY_REWARD = "GUI_CopyReward";
    //副本失败领取奖励
    public const string GUI_COPY_FAIL = "GUI_CopyFail";

    //全部扫荡之后领取全部奖励
    public const string GUI_COPY_WIPE_REWARD = "GUI_CopyWipeReward";
    /// <summary>
    /// This holds the same value as GUI_COPY_WIPE_REWARD, "GUI_CopyWipeReward", so both identifiers
    /// give the same panel name.
    /// </summary>
    public const string GUI_COPY_WIPE_ACITVE_REWARD = "GUI_CopyWipeReward";

    //扫荡奖品详细
    public const string GUI_WIPEREWARDINFO_PANEL = "GUI_WipeRewardItemInfoPanel";


    //敌人详细说明
    public const string GUI_ENEMYDETAILEDINFOPANEL = "GUI_EnemyDetailedInfoPanel";

    //新手提示
    public const string GUI_GUIDE = "GUI_Toturial";
    public const string GUI_BATTLE_GUIDE = "GUI_BattleToturial";

    //战斗记录界面
    public const string GUI_FIGHT_RECORD_PANEL = "GUI_FightRecordPanel";

    public const string GUI_CHAT = "GUI_ChatPanel";
    //btl 聊天 屏蔽个人信息
    public const string GUI_PRIVATE_CHAT_PLAYER_INFO_PANEL = "GUI_PrivateChatPlayerInfoPanel";

    //任务[每日任务]
    public const string GUI_TASK_PANEL = "GUI_TaskPanel";

    public const string GUI_ALERT_PANEL_WITH_ITEMS = "GUI_AlertPanel";//道具包
    /// <summary>
    /// This value starts with "WEB_" rather than "GUI_", like the WEB_ constants in the later
    /// block. Its GUI_ counterpart above is "GUI_AlertPanel".
    /// </summary>
    public const string GUI_WEB_ALERT_PANEL_WITH_ITEMS = "WEB_AlertPanel";//道具包


    public const string GUI_GAMESTART_PANEL = "GUI_GameStartPanel";
    public const string GUI_LOGIN_PANEL = "GUI_LoginPanel";
    /// <summary>
    /// WEB_LOGINPANEL further down is this value with "GUI_" replaced by "WEB_"
    /// ("WEB_LoginPanelForeign").
    /// </summary>
    public const string GUI_LOGIN_FOREIGN_PANEL = "GUI_LoginPanelForeign";
    public const string GUI_SELF_LOGING = "GUI_SELF_LOGING";
    public const string GUI_NOTICE_PANEL = "GUI_NoticePanel";
    //邮箱
    public const string GUI_MAIL = "GUI_MailBox";
    //邮件详情
    public const string GUI_MAIL_DETAILS = "GUI_MailDetails";

    /// <summary>
    /// WEB_TOWN_UI further down is this value with "WEB_" in place of "GUI_" ("WEB_TownUIBar").
    /// </summary>
    public const string TOWN_UI = "GUI_TownUIBar"; //城镇ui
    public const string GUI_COIN_EXCHANGE_PANEL = "GUI_ExchangeCoin"; //金币兑换
    public const string GUI_PHY_STRENGTH_EXCHANGE_PANEL = "GUI_ExchangePhyStrength"; // 体力兑换

    public const string TOWN_RIGHT_TOP_BAR = "GUI_TopRightBar";               //右上
    public const string GUI_DOWNLOAD_GIFT_PANEL = "GUI_Moregift";

    /// <summary>
    /// HERO_UNIT_HUD and FLOATING_TEXT sit in this group, but their identifiers carry no DOTA_
    /// prefix. Their values still start with "GUI_".
    /// </summary>
    public const string DOTA_UI = "GUI_DotaUI";
    public const string DOTA_PAUSE_UI = "GUI_DotaPause";
    public const string DOTA_DATA_UI = "GUI_DotaDataUI";
    public const string DOTA_GOODREWARD = "GUI_DotaGoodReward";
    public const string DOTA_COINREWARD = "GUI_DotaCoinReward";
    public const string DOTA_LIGHT_CIRCLE = "GUI_LightCircle";
    public const string HERO_UNIT_HUD = "GUI_HeroUnitHUD";
    public const string FLOATING_TEXT = "GUI_FloatingText";
    public const string DOTA_QTE = "GUI_QtePanel";

    public const string GUI_BOOK_PANEL = "GUI_BookPanel";
    /// <summary>
    /// The book values are short codes kept as they stand. Their folder, "GUI/Book/", appears in
    /// RESDIR apart from the plain "GUI/" entry.
    /// </summary>
    public const string GUI_BOOK_HOME = "GUI_BH";
    public const string GUI_BOOK_CHAPTER = "GUI_BC";
    public const string GUI_BOOK_ACTIVITY_CHAPTER = "GUI_BAC";
    public const string GUI_BOOK_TURN = "GUI_BT";
    /// <summary>
    /// The letter order differs from GUI_BOOK_ACTIVITY_CHAPTER: "GUI_ABT" puts A first, while
    /// "GUI_BAC" puts B first. No single rule turns one activity name into the other.
    /// </summary>
    public const string GUI_BOOK_ACTIVITY_TURN = "GUI_ABT";
    /// <summary>
    /// These two values are suffixes that begin with an underscore, not panel names on their own.
    /// For example, "GUI_BC" + "_A" gives "GUI_BC_A".
    /// </summary>
    public const string GUI_BOOK_LEFT = "_A";
    public const string GUI_BOOK_RIGHT = "_B";

    public const string GUI_FX_upgradeFX = "upgradeFX";

    public const string GUI_BACKPACK_PANEL = "GUI_BackPack";
    public const string SELL_GOODS = "GUI_SellGoodsPanel";
    public const string GOODS_TIPS = "GUI_GoodsDetailsPanel";
    public const string HERO_CHOSE_PANEL = "GUI_ChooseHeroPanel";
    public const string GOODS_FROM_PANEL = "GUI_AFromGoods";
    public const string GOODS_DETAILS_PANEL = "GUI_GoodsDetailDescription";
    public const string GUI_BOX_LOTTERY_PANEL = "GUI_BoxLotteryPanel";
    public const string USE_GOODS_PANEL = "GUI_UseGoodsPanel";
    public const string SHOP_PANEL = "GUI_Shop";
    public const string SHOP_DIAMOND_PANEL = "GUI_BuyDiamondPanel";
    public const string SHOP_BUYCONFIRM_PANEL = "GUI_ShopBuyPanel";
    public const string SHOP_COMMODITY_TIP = "GUI_ShopCommodityTip";
    public const string SELL_RUBBISH_GOODS_PANEL = "GUI_SellRubbishGoods_Panel";
    public const string SUPER_SHOP_ENTRY_PANEL = "GUI_SuperShopEntry";
    /// <summary>
    /// The lottery values do not all share one form. Some end in "Panel", some in "_Panel", and the
    /// last is "GUI_InterstellarShop".
    /// </summary>
    public const string LOTTERY_PANEL = "GUI_LotteryNewPanel";
    public const string LOTTERY_PANEL_SOUL = "GUI_Lottery_Panel_Soul";
    public const string LOTTERY_GOODS_PANEL = "GUI_LotteryGoods_Panel";
    public const string LOTTERY_SOULBOX_PANEL = "GUI_SoulBox_Panel";
    public const string LOTTERY_HERO_PANEL = "GUI_LotteryHeroPanel";
    public const string Interstellar_Lottery_PANEL = "GUI_InterstellarShop";


    public const string ANNOUNCEMENT_PANEL = "GUI_AnnouncementPanel";
    public const string ANNOUNCEMENT_DESC = "GUI_AnnouncementActionDesc";
    //装备合成
    public const string EQUIPMENT_FORGING_PANEL = "GUI_Forging_2";
    public const string EQUIPMENT_FORGING_PANEL_CHILD = "GUI_Forging_1";

    //军团
    public const string GUILD_ENTER_PANEL = "GUI_GuildEnterPanel";
    public const string GUILD_CREAT_PANEL = "GUI_GuildCreatePanel";//创建公会界面
    public const string GUILD_MAIN_VIEW = "GUI_GuildMainView";//军团主界面
    public const string GUILD_HALL_PANEL = "GUI_GuildHallPanel";//军团大厅界面
    public const string GUILD_MEMBER_PANEL = "GUI_GuildMemberListPanel";//军团成员界面
    public const string GUILD_TRANSFER_OWNER = "GUI_TransferOwnerPanel";//军团转让军团长面板

    public const string GUILD_FIGHT_INFO_PANEL = "GUI_GuildFightPanel";//军团战面板
    public const string GUILD_FIGHT_REWARD = "GUI_GuildFightRewardPanel";//军团战战功奖励

    public const string GUILD_RANK_PANEL = "GUI_GuildRankList";  //军团排行榜
    public const string GUILD_RANK_PLAYER_PANEL = "GUI_GuildPlayerRankPanel";//军团成员排行榜

    public const string GUILD_CONTRIBUTION_PANEL = "GUI_GuildDonateResPanel"; //军团贡献值面板

    public const string GUILD_FIGHT_STATISTICS_PANEL = "GUI_GuildFightStatisticPanel"; //军团战斗统计

    public const string GUI_GUILD_MEMBER_INFO = "GUI_GuildMemberInfo";     //队员名片
    public const string GUI_GUILD_ENEMY_MEMBER_INFO = "GUI_GuildEnemyMemberInfo";     //敌对队员名片
    public const string GUI_GUILD_ENEMY_GUILD_INFO = "GUI_EnemyGuildInfo";            //敌对公会名片
    public const string GUI_GUILD_FIGHT_RULE = "GUI_GuildFightRule";     //军团规则界面
    public const string GUI_GUILD_TEAM_EDITOR_PANEL = "GUI_GuildTeamEditorPanel";     //军团布阵界面
    public const string GUI_GuildPlayerInfoPanel = "GUI_GuildPlayerInfoPanel";
    public const string GUI_GuildRobPlayerInfo = "GUI_GuildRobPlayerInfo";//军团战抢夺目标

    public const string GUI_GuildManagerPanel = "GUI_GuildManagerPanel";
    public const string GUI_GuildSettingPanel = "GUI_GuildSettingPanel";
    public const string GUI_GuildMotifyIconPanel = "GUI_GuildMotifyIconPanel";
    public const string GUI_MemberManage = "GUI_MemberManage";

    public const string GUI_GuildMercenaryPanel = "GUI_GuildMercenaryPanel";
    public const string GUI_MercenaryInfoPanel = "GUI_MercenaryInfoPanel";
    public const string GUI_MercenaryIncomePanel = "GUI_MercenaryIncomePanel";
    public const string GUI_DescPanel = "GUI_DescPanel";
    public const string GUI_SelectMercenaryPanel = "GUI_SelectMercenaryPanel";

    public const string PVP_PANEL = "GUI_PVPPanel";
    /// <summary>
    /// This value, "GUI_AllRankPanel", is separate from PVP_MAX_RANK_PANEL's "GUI_RankPanel"
    /// further down. The two do not refer to one panel.
    /// </summary>
    public const string PVP_RANK_PANEL = "GUI_AllRankPanel";
    public const string PVP_REWARD_PANEL = "GUI_PVPRewardPanel";
    public const string PVP_PLAYERINFO_PANEL = "GUI_PVPPlayerInfoPanel";
    public const string PVP_NOTICE_PANEL = "GUI_PVPNoticePanel";
    public const string PVP_BUY_NOTICE_PANEL = "GUI_PVPBuyNotice";
    public const string PVP_FIGHT_RECORD_PANEL = "GUI_PVPFightRecordPanel";


    public const string SELECT_WORLD_OR_GUILD = "GUI_SeletcWorldOrGuildPanel";

    public const string PVP_MAX_RANK_PANEL = "GUI_RankPanel";//最强王者


    //签到
    public const string SIGNIN_PANEL = "GUI_SignInPanel";
    public const string SIGNIN_REWARD_PANEL = "GUI_SignInRewardPanel";
    public const string SIGNIN_REWARD_ITEM_INFO_PANEL = "GUI_SignInRewardItemInfoPanel";
    public const string GET_SIGNIN_REWARD_PANEL = "GUI_GetSignInRewardPanel";

    //人物
    public const string PLAYER_PANEL = "GUI_PlayerPanel";       //人物详细面板
    public const string PLAYER_LEVELUP_PANEL = "GUI_PlayerLevelUp";       //人物详细面板
    public const string PLAYER_MOTIFY_ICON_PANEL = "GUI_PlayerMotifyIconPanel";       //人物简介面板
    public const string PLAYER_MOTIFY_NAME_PANEL = "GUI_PlayerMotifyNamePanel";       //人物简介面板
    public const string PLAYER_MOTIFY_NAME_CHARGE_PANEL = "GUI_PlayerMotifyNameChargePanel";       //改名收费
    public const string PLAYER_MOTIFY_FRAME_PANEL = "GUI_PlayerMotifyFramePanel";       //边框选择面板

    //远征
    public const string EXPEDITION_PANEL = "GUI_ExpeditionPanel";       //远征
    public const string EXPEDITION_REWARD_RULE_PANEL = "GUI_ExpeditionRewardRulePanel";//远征排行榜界面
    public const string EXPEDITION_REWARD_PANEL = "GUI_ExpeditionRewardPanel";       //五个排行奖励面板
    public const string EXPEDITION_OTHER_HERO_TEAM_PANEL = "GUI_ExpeditionOtherTeamPanel";//远征他人队伍面板
    public const string EXPEDITION_GET_REWARD_PANEL = "GUI_ExpeditionGetRewardPanel";//远征领取最终奖励
    public const string EXPEDITION_RESET_PANEL = "GUI_ExpeditionResetPanel"; //远征重置面板
    public const string EXPEDITION_WIPE_GET_REWARD_PANEL = "GUI_ExpeditionWipeRewardPanel";//远征一键领取奖励面板

    //限时
    public const string ACTIVITY_BATTLE_PANEL = "GUI_ActivityBattlePanel";
    public const string ACTIVITY_NOTICE = "GUI_ActivityNoticePanel";
    public const string ACTIVITY_DETAILS_PANEL = "GUI_ActivityDetailsPanel";
    /// <summary>
    /// This holds the same value as BATTLE_LEVEL_PANEL in the Battle TPL region,
    /// "GUI_BattleLevelPanel", so both identifiers give one panel name.
    /// </summary>
    public const string ACTIVITY_LEVEL_PANEL = "GUI_BattleLevelPanel";

    public const string GUI_RULES_PANEL = "GUI_RulesPanel";
    public const string INPUT_PANEL = "GUI_InputPanel";

    public const string ENCHANTING_PANEL = "GUI_EnchantingPanel";//附魔
    public const string ENCHANTING_RULE_PANEL = "GUI_EnchantingRulePanel";
    /// <summary>
    /// This value, "GUI_SelectHeroPanel", is separate from HERO_CHOSE_PANEL's
    /// "GUI_ChooseHeroPanel".
    /// </summary>
    public const string ENCHANTING_SELECT_HERO_PANEL = "GUI_SelectHeroPanel";//选择英雄
    public const string ENCHANTING_SELECT_MATERIAL = "GUI_SelectMaterial"; //选择材料

    //兵贵神速
    public const string NEW_ACTIVITY_PANEL = "GUI_SpecialActivity";

    public const string NEW_ACTIVITY_REWARDS_INFO_PANEL = "GUI_NewActivityRewardsItemInfoPanel";//限时活动奖励详情

    //首次充值
    public const string First_Recharge_Panel = "GUI_FirstRecharge";
    public const string GUI_INNER_NOTICES = "GUI_Notices";

    /// <summary>
    /// "OT_" also appears, written out as its own literal, as the first entry of TPL_LANS_PREFIX.
    /// Changing this constant does not change that entry.
    /// </summary>
    public const string OT_PREFIX = "OT_";
    /// <summary>
    /// These category values match the RESDIR folder names without the trailing slash, for example
    /// "AUDIO" and "AUDIO/". MAIN_ID, POOL_ITEMS and HERO_VOICE have no matching folder in RESDIR,
    /// and RESDIR's "FX/", "TPL_NEW/", "QTE/" and "QTE/Transitions/" have no category here.
    /// </summary>
    public const string MAIN_ID = "MAIN";
    public const string GUI_ID = "GUI";
    public const string HERO_ID = "HERO";
    public const string DOTABG_ID = "DOTABG";
    public const string AUDIO_ID = "AUDIO";
    public const string TPL_ID = "TPL";
    public const string HERO_CARD = "HEROCARD";
    /// <summary>
    /// This is the only category value in mixed case ("Items"). The others are upper case.
    /// </summary>
    public const string POOL_ITEMS = "Items";
    public const string TEXTURE = "TEXTURE";
    public const string OTHER = "OTHER";
    public const string HEROHALFPHOTO = "HEROHALFPHOTO";
    public const string ANIMATION = "ANIMATION";
    public const string HERO_FX = "HEROFX";
    public const string HERO_SFX = "HEROSFX";

    public const string HERO_VOICE = "HEROVOICE";

    public const string LANGUAGE = "LANGUAGE";

    /// <summary>
    /// The value is a string of digits, not a number. It can only be compared with integers after
    /// it is parsed.
    /// </summary>
    public const string PVP_DOTA_BG = "3005";

    /// <summary>
    /// Eighteen folder prefixes, each ending in "/", so a file name can be appended directly:
    /// "AUDIO/" + "BGM" gives "AUDIO/BGM". Two of them nest inside others: "GUI/Book/" sits under
    /// "GUI/", and "QTE/Transitions/" under "QTE/". The array is not readonly, so its contents can
    /// change at run time.
    /// </summary>
    public static string[] RESDIR = new string[] { "AUDIO/", "FX/", "GUI/", "DOTABG/", "HERO/", 
        "TPL_NEW/", "TPL/", "GUI/Book/", "ANIMATION/", 
        "OTHER/", "HEROCARD/","TEXTURE/","HEROFX/","HEROSFX/",
        "HEROHALFPHOTO/" , "QTE/", "QTE/Transitions/" ,"LANGUAGE/"};

    /// <summary>
    /// Twenty-one prefixes. The first is "OT_", and each of the other twenty ends in
    /// "_multi_language_", so every entry ends with an underscore. Several pair with data names
    /// elsewhere in this class, such as "client_cfg_openlimit_multi_language_" with
    /// TPL_OPNE_LIMIT's "client_data_openlimit". The array is not readonly, so its contents can
    /// change at run time.
    /// </summary>
    public static string[] TPL_LANS_PREFIX = new string[] { "OT_",
        "cfg_achievements_multi_language_", "cfg_activity_multi_language_", "cfg_equips_multi_language_",
        "cfg_flash_card_multi_language_", "cfg_goods_multi_language_", "cfg_hero_multi_language_",
        "cfg_lottery_multi_language_", "cfg_notice_multi_language_", "cfg_qte_multi_language_",
        "cfg_shop_multi_language_", "client_cfg_activecopy_hint_multi_language_", "client_cfg_openlimit_multi_language_",
        "client_cfg_shop_hint_multi_language_", "client_cfg_skill_multi_language_", "client_cfg_vip_hint_multi_language_",
        "cfg_supershop_multi_language_", "cfg_chapter_multi_language_", "cfg_turn_multi_language_",
        "cfg_lang_multi_language_", "facebookconfig_multi_language_"};

    public const string OPEN_LIMIT_FUNCTION_PANEL = "GUI_OpenLimitFunctionPanel";


    /// <summary>
    /// 公共配置项
    /// </summary>
    public const string GOLD_SPRITE_NAME = "goldicon";
    public const string DIAMOND_SPRITE_NAME = "Diamond_Single";
    public const string PVPPOINT_SPRITE_NAME = "Point";
    public const string EXPEDITION_SPRITE_NAME = "80";
    public const string GUILDPOINT_SPRITE_NAME = "1081";
    public const string DISCOUNT = "discountA";
    public const string DISCOUNT_9 = "9discount";
    /// <summary>
    /// DEFAULT_FRAME equals FRAME_PREFIX followed by "01": "bg_h" + "01" gives "bg_h01".
    /// </summary>
    public const string DEFAULT_FRAME = "bg_h01";
    public const string DEFAULT_EQUIP_FRAME = "BG25";
    public const string FRAME_PREFIX = "bg_h";
    /// <summary>
    /// This prefix includes the dot. Joined with a level such as 12, it reads "LV.12".
    /// </summary>
    public const string LEVEL_PREFIX = "LV.";
    public const string AGILITY_HERO_SPRITE = "Agility";
    public const string INTELLIGENCE_HERO_SPRITE = "Intelligence";
    public const string STRENGTH_HERO_SPRITE = "Strength";
    public const string STARFULL = "StarFull";
    public const string STAREMPTY = "StarEmpty";

    public const string SPECIAL_BTN_SPRITE_HIGHTLIGHT = "BT04";
    public const string MAIL_DEFAULT_ICON_UNREAD = "mailbox_maillist_letter_icon";
    public const string MAIL_DEFAULT_ICON_READED = "mailbox_maillist_letter_open_icon";
    public const string MAIL_DEFAULT_BORDER = "BG02";

    public const string NOT_SELECT_HERO = "BG19";
    public const string MAIL_DEFAULT_PART_ICON = "";

    public const string UIFX_LAYER = "UIFX";

    public const string NO_EQUIP = "gocha";
    public const string HERO_BG_RED = "BG_hero01";
    /// <summary>
    /// The team badge values run in order, "gh16" to "gh19", for teams one to four. The TEAM_n_BG
    /// values below do not: they are "gh11", "gh12", "gh15" and "gh13". A background name therefore
    /// cannot be built from a base plus the team index, and each one has to be read from its own
    /// constant.
    /// </summary>
    public const string HERO_BG_GREEN = "BG_hero02";
    public const string FIRST_TEAM = "gh16";
    public const string SECOND_TEAM = "gh17";
    public const string THIRD_TEAM = "gh18";
    public const string FORTH_TEAM = "gh19";

    public const string TEAM_1_BG = "gh11";
    public const string TEAM_2_BG = "gh12";
    public const string TEAM_3_BG = "gh15";
    public const string TEAM_4_BG = "gh13";

    public const string TEAM_SELECT_STATE1 = "gh20";
    public const string TEAM_SELECT_STATE2 = "gh27";

    /// <summary>
    /// These run in rank order. Rank 1 is "gh02", rank 2 is "gh03" and rank 3 is "gh04", one higher
    /// than the rank in each case.
    /// </summary>
    public const string RANK_TOP_1_SPRITE_NAME = "gh02";
    public const string RANK_TOP_2_SPRITE_NAME = "gh03";
    public const string RANK_TOP_3_SPRITE_NAME = "gh04";

    #region Battle TPL

    public const string BATTLE_PANEL = "GUI_BattlePanel";                         //战场界面
    /// <summary>
    /// These two values end with an underscore, unlike the whole panel names around them. The elite
    /// value differs only by the inserted "Elite_".
    /// </summary>
    public const string BATTLE_CHAPTER_PANEL = "GUI_Battle_";                     //历程界面
    public const string BATTLE_CHAPTER_PANEL_ELITE = "GUI_Battle_Elite_";                     //历程界面
    public const string BATTLE_LEVEL_PANEL = "GUI_BattleLevelPanel";              //关卡详细界面

    #endregion

    /// <summary>
    /// The extension includes its leading dot, so it is appended straight to a template name:
    /// "data_vip" + ".dat" gives "data_vip.dat".
    /// </summary>
    public const string TPL_DATA = ".dat";

    /// <summary>
    /// The data names from here on use lower case with a "data_" or "client_data_" prefix.
    /// </summary>
    public const string TPL_OPNE_LIMIT = "client_data_openlimit";
    public const string TPL_PVP_REWARD = "data_rank_pvp_reward";

    public const string TPL_ETILE_BREAK = "data_elite_break";
    public const string TPL_ENCHANTING = "data_enchanting";

    public const string TPL_HERO_SKILL = "client_data_skill";

    public const string TPL_HERO_EQUIP = "data_equips";

    public const string TPL_HEROTOSTONE = "data_hero_to_stone";
    public const string TPL_HORN_NAME = "data_notice";
    public const string TPL_GOODS_NAME = "data_goods";
    public const string TPL_EQUIP_COLOR_TPL = "client_data_color";

    public const string TPL_GUIDE_HERO_ID = "data_player_init";

    public const string TPL_LOTTERY_GOODS = "data_lottery";

    public const string TPL_VIP = "data_vip";
    public const string TPL_SHOP_BOSS_SPEAK = "client_data_shop_hint";
    public const string TPL_COINEXCHANGE = "data_diamond_exchange_coin";
    public const string TPL_PHYSTRENGTHEXCHANGE = "data_diamond_exchange_ps";
    public const string TPL_SHOPCOMMODITY = "data_shop";
    public const string TPL_TASK_NAME = "data_achievements";
    public const string TPL_VIP_INTRODUCTION = "client_data_vip_hint";

    public const string TPL_ACTIVITY_REWARD = "client_data_activecopy_hint";
    public const string TPL_PLAYER_EXP = "data_player";
    //Tpl新模板
    public const string TPL_HERO_BG_TPL = "HeroBgTpl";

    public const string TPL_QTE_TPL = "data_qte";

    //宝箱摇摇乐
    public const string TPL_BOX_LOTTERY_TPL = "data_box";
    public const string TPL_LOTTERYREWARD_POOL_TPL = "data_rewards_pool";
    public const string TPL_TIPS_TPL = "data_tips";

    /// <summary>
    /// Unlike the lower-case data names above, these values are CamelCase and each ends in "Tpl".
    /// </summary>
    public const string TPL_HERO = "HeroTpl";        //伯唤
    public const string TPL_HERO_STAR = "HeroStarTpl"; //伯唤星级
    public const string TPL_HERO_GRADE = "HeroGradeTpl"; //伯唤等级
    public const string TPL_HERO_LVUP = "HeroLvupTpl"; //伯唤升级公共数据
    public const string TPL_CHAPTER = "ChapterTpl";  //章节
    public const string TPL_TURN = "TurnTpl"; //关卡
    public const string TPL_TURN_ENEMY = "TurnEnemyTpl"; //关卡房间怪物
    public const string TPL_LANGUAGE = "LanguageTpl"; //语言
    public const string TPL_PARAMS = "ParamsTpl"; //参数Tpl

    public const string BLANK_MASK = "GUI_BlankMask";


    /*****************************************SUPER版公用************************************************/
    public const string GUI_BINDFACEBOOK = "GUI_BindFacebook";
    /// <summary>
    /// The values in this block mix the "GUI_" and "WEB_" prefixes, and TPL_SHOP_PRODUCT_ID_TPL is
    /// a template name ("ProductIdTpl") among them.
    /// </summary>
    public const string GUI_FACEBOOK_INVITE = "GUI_FacebookInvite";
    public const string GUI_SelfPayPanel = "GUI_SelfPayPanel";
    public const string WEB_TOWN_UI = "WEB_TownUIBar"; //城镇ui
    public const string WEB_BACKPACK_PANEL = "WEB_Backpack";
    public const string WEB_GOODS_TIPS = "WEB_GoodsDetailsPreviewPanel";
    public const string TPL_SHOP_PRODUCT_ID_TPL = "ProductIdTpl";
    public const string WEB_LOGINPANEL = "WEB_LoginPanelForeign";


    //超级抽卡
    public const string GUI_SUPERLOTTERYPANEL = "GUI_SuperLotteryPanel";
    public const string GUI_SUPERLOTTERY_HELP_PANEL = "GUI_SuperLotteryRulePanel";
    public const string GUI_SUPERLOTTERY_RESULT_PANEL = "GUI_SuperLotteryResultPanel";

    #region PVE_QTE资源
    //-----------------QTE动画-------------------------
    public const string QTE_XULI_DUWU = "QTE_duwu_xuli";
    /// <summary>
    /// The two QTE animation sets follow the same three-part form (a xuli value, a mingzhong value
    /// and a hit value). In this first set, the mingzhong value is plain "QTE_mingzhong", while the
    /// second set uses "QTE_leidian_mingzhong".
    /// </summary>
    public const string QTE_SCENE_DUWU_MINGZHONG = "QTE_mingzhong";
    public const string QTE_HIT_DUWU = "QTE_duwu_hit";
    //雷祖
    public const string QTE_XULI_LEIJI = "QTE_leidian_xuli";
    public const string QTE_SCENE_LEIJI_MINGZHONG = "QTE_leidian_mingzhong";
    public const string QTE_HIT_LEIJI = "QTE_leidian_hit";

    //--------------------过渡资源 ---------------
    public const string QTE_TRANSITION = "QteFadeTransition";


    //-----------------QTE_UI------------------
    //获取按钮所需特效
    public const string QTE_BTN_FX = "QTE_Btn_fx";
    //获取按钮动画状态机
    public const string QTE_BTN_ANIMATION = "QTE_btnAnimation";
    // 按钮下落动画
    public const string QTE_BTN_PUSH = "QTE_btnPush";
    #endregion
    //新裸上线
    public const string GUI_HOLLY_SKILL_PANEL = "GUI_Hollyskill";
    public const string GUI_FLASH_CARD = "GUI_FlashCard";
    /// <summary>
    /// The matching language prefix in TPL_LANS_PREFIX is "cfg_flash_card_multi_language_".
    /// </summary>
    public const string TPL_FLASH_CARD = "data_flash_card";
    public const string TPL_SEVEN_DAYS = "data_seven_active";
    public const string GUI_QTE_RULE_PANEL = "GUI_QTERulePanel";
    /// <summary>
    /// The five effect values here all start with "FX_".
    /// </summary>
    public const string FX_AERTUIMISI = "FX_aErTuiMiSi";
    public const string FX_WAERJILI = "FX_WaErJiLi";
    public const string FX_TUIYA = "FX_TuiYa";
    public const string FX_PANDUOLA = "FX_PanDuoLa";
    public const string FX_SIJIADI = "FX_SiJiaDi";

    public const string GUI_FlashCardDetail = "GUI_FlashCardDetail";

    //公会试炼
    public const string GUI_GUILDEXPEDITION = "GUI_GuildExpedition";
    public const string GUI_GUILD_EXPEDITION_DETAIL_PANEL = "GUI_GuildExpeditionDetailsPanel";

    public const string GUI_GUILD_CONTRIBUTE_RANK_TOP_3_TIPS_PANEL = "GUI_GuildContributeRankTop3TipsPanel";
    /// <summary>
    /// The four values below share the stem "GUI_Noble" and differ only in the words before
    /// "Panel".
    /// </summary>
    public const string GUI_NOBLE_DAILY_GIFT_PANEL = "GUI_NobleDailyGiftPanel";
    public const string GUI_NOBLE_NOVICE_GIFT_PANEL = "GUI_NobleNoviceGiftPanel";
    public const string GUI_NOBLE_RIGHTS_PANEL = "GUI_NobleRightsPanel";
    public const string GUI_NOBLE_UPGRADE_PANEL = "GUI_NobleUpgradePanel";
}
