/*
 * Drives the town screen: it labels the buildings with localized text, turns taps on building
 * buttons into level checks and panel notifications, and keeps badge markers and a guild-fight
 * flag up to date. OnEnable subscribes to touch, protocol and manager events, starts the
 * once-per-second _Start coroutine, and seeds the state by calling the update handlers directly.
 * OnDisable and OnDestroy undo all of this through _Dispose. _OnUpdateActivityChapter turns the
 * server's activity list into remaining-seconds values and flags, which the coroutine counts down
 * and shows. The coroutine also polls guild-fight info under protocol 30030, and _OnGuildFightInfo
 * sets how long it waits before the next poll.
 */
using UnityEngine;
using System.Collections;
using Config;
using Basic.Managers;
using PureMVC.Patterns;
using System.Collections.Generic;
using Basic.Net.Protocol;
using System;

public class HollUI : MonoBehaviour
{
    /// <summary>
    /// Number of activity entries that must all be closed or used up for _OnUpdateActivityChapter
    /// to close the activity building through its count test. With fewer closed entries, the
    /// decision falls through to the remaining-time tests.
    /// </summary>
    private const int ACTIVITY_CHAPTERS_COUNT = 5;
    /// <summary>
    /// Same role as ACTIVITY_CHAPTERS_COUNT, applied to the Prediction-type entries counted into
    /// _guildExpeditionEndCount.
    /// </summary>
    private const int GUILD_EXPEDITION_COUNT = 5;
    /// <summary>
    /// Start value for both remaining-time fields. _OnUpdateActivityChapter resets them to it and
    /// keeps the smallest remain_time it finds, so a value still equal to it means no open entry
    /// was found.
    /// </summary>
    private const int MAX_ACTIVITY_INTERVAL = 1000000;

    private Layout_HollUI _mLayout;
    /// <summary>
    /// The layout component is looked up on first access and then cached. Every button, marker and
    /// camera-position property below reads through it, so they need a Layout_HollUI on the same
    /// GameObject.
    /// </summary>
    private Layout_HollUI _layout { get { if (_mLayout == null) _mLayout = GetComponent<Layout_HollUI>(); return _mLayout; } }
    public BtnSet btnPVP { get { return _layout.btnPVP; } }

    public BtnSet btnshop    { get { return _layout.btnshop; } }

    public BtnSet btnGuild   { get { return _layout.btnGuild; } }

    public BtnSet btnBattle  { get { return _layout.btnBattle; } }

    public BtnSet btnLottery { get { return _layout.btnLottery; } }

    public BtnSet btnExpedition { get { return _layout.btnExpedition; } }

    /// <summary>
    /// Maps to the layout's btnHideShop; _ShowSuperShop toggles its button and image together.
    /// </summary>
    public BtnSet btnSuperShop { get { return _layout.btnHideShop; } }

    public BtnSet btnActivityBattle { get { return _layout.btnActivityBattle; } }

    public BtnSet btnEnchant { get { return _layout.btnEnchant; } }

    public BtnSet btnProphesy { get { return _layout.btnProphesy; } }

    public GameObject goGuildFightFlag { get { return _layout.goGuildFightFlag; } }

    public GameObject goPvpShow { get { return _layout.goPvpShow; } }

    public GameObject goRewardShow { get { return _layout.goRewardShow; } }
    
    public GameObject goActivityShow { get { return _layout.goActivityShow; } }

    public GameObject goGuildAppliersShow { get { return _layout.goGuildAppliersShow; } }

    /// <summary>
    /// Town camera position used by _UpdateCameraPos once the player has reached the guild unlock
    /// level; the position below is used before that level.
    /// </summary>
    public Vector3 afterOpenGuildCameraPos { get { return _layout.afterOpenGuildCameraPos; } }

    public Vector3 beforeOpenGuildCameraPos { get { return _layout.beforeOpenGuildCameraPos; } }

    private GameObject _goProphesyRedDot;
    /// <summary>
    /// Found by child name on first read and cached; the coroutine reads it every second to show
    /// the expedition marker.
    /// </summary>
    public GameObject goProphesyRedDot 
    { 
        get 
        { 
            if(null == _goProphesyRedDot)
            {
                _goProphesyRedDot = UIUtil.GetChildByName<Transform>(gameObject, "prophesyRedDot").gameObject;
            }
            return _goProphesyRedDot;
        }
    }
    
    /// <summary>
    /// _canEnterActivity is what the activity marker shows, and _canCountDown lets the coroutine
    /// decrement _activityRemainTime. After _OnUpdateActivityChapter runs, at most one of the two
    /// is true.
    /// </summary>
    private bool _canEnterActivity = false;
    /// <summary>
    /// Expedition counterparts of the activity fields; the same method sets them and the same
    /// coroutine counts them down.
    /// </summary>
    private bool _canGuildExpedition = false;
    private int _activityRemainTime = MAX_ACTIVITY_INTERVAL;
    private int _guildExpeditionRemainTime = MAX_ACTIVITY_INTERVAL;
    /// <summary>
    /// Entries that are closed today or have reached their fight limit, recounted from zero on each
    /// activity update.
    /// </summary>
    private int _activityEndCount;
    private int _guildExpeditionEndCount;
    /// <summary>
    /// Activity-type chapters, and the Prediction-type chapters below, filtered from BookManager on
    /// each activity update and searched by activity type id.
    /// </summary>
    private List<BookChapter> _book;
    private List<BookChapter> _guildExpeditionBook;
    private bool _canCountDown = false;
    private bool _canGuildExpeditionCountDown = false;

    /// <summary>
    /// Serves as both the dispatcher key and the event name when listening for the return to the
    /// main scene.
    /// </summary>
    public const string BACK_MAIN_SCENE = "BACK_MAIN_SCENE";
    /// <summary>
    /// Rebuilt on each enable and cleared and nulled on dispose.
    /// </summary>
    private List<BtnSet> _allBuilding;

    /// <summary>
    /// Lets _UpdateCameraPos place the camera only on the first UPDATE_PLAYER event this instance
    /// receives; nothing sets it back to true.
    /// </summary>
    private bool _isFirstLogin = true;

    /// <summary>
    /// Fills each building label, found by child name, with its localized string. Unity runs this
    /// once, before the first OnEnable.
    /// </summary>
    private void Awake()
    {
        _txtMystery = UIUtil.GetChildByName<tk2dTextMesh>(gameObject, "txtMystery");
        _txtEnchant = UIUtil.GetChildByName<tk2dTextMesh>(gameObject, "txtEnchant");
        _txtExpedition = UIUtil.GetChildByName<tk2dTextMesh>(gameObject, "txtExpedition");
        _txtActivity = UIUtil.GetChildByName<tk2dTextMesh>(gameObject, "txtActivity");
        _txtSacrifice = UIUtil.GetChildByName<tk2dTextMesh>(gameObject, "txtSacrifice");
        _txtGuild = UIUtil.GetChildByName<tk2dTextMesh>(gameObject, "txtGuild");
        _txtShop = UIUtil.GetChildByName<tk2dTextMesh>(gameObject, "txtShop");
        _txtBattle = UIUtil.GetChildByName<tk2dTextMesh>(gameObject, "txtBattle");
        _txtPvp = UIUtil.GetChildByName<tk2dTextMesh>(gameObject, "txtPvp");
        _txtBlack = UIUtil.GetChildByName<tk2dTextMesh>(gameObject, "txtBlack");
        _txtInterstellar = UIUtil.GetChildByName<tk2dTextMesh>(gameObject, "txtInterstellar");
        _txtMystery.text = OTManager.Get("gui_town_Mystery");
        _txtEnchant.text = OTManager.Get("gui_town_Enchant");
        _txtExpedition.text = OTManager.Get("gui_town_Expedition");
        _txtActivity.text = OTManager.Get("gui_town_Activity");
        _txtSacrifice.text = OTManager.Get("gui_town_Sacrifice");
        _txtGuild.text = OTManager.Get("gui_town_League");
        _txtShop.text = OTManager.Get("gui_town_Shop");
        _txtBattle.text = OTManager.Get("gui_town_Battle");
        _txtPvp.text = OTManager.Get("gui_town_arena");
        _txtBlack.text = OTManager.Get("gui_town_Black");
        _txtInterstellar.text = OTManager.Get("gui_town_Interstellar");
    }

    private void OnEnable()
    {
        // In simulator mode this returns before any listener or the coroutine is set up.
        if (GameConfig.ISSIMULATOR)
            return;

        _allBuilding = new List<BtnSet>();
        // Sets the super-shop button's visibility right away instead of waiting for the first
        // UPDATE_SUPER_SHOP_TIME or UPDATE_PLAYER event.
        _ShowSuperShop();

        _allBuilding.Add(btnPVP);
        _allBuilding.Add(btnshop);
        _allBuilding.Add(btnGuild);
        _allBuilding.Add(btnBattle);
        _allBuilding.Add(btnLottery);
        _allBuilding.Add(btnExpedition);
        _allBuilding.Add(btnSuperShop);
        _allBuilding.Add(btnActivityBattle);
        _allBuilding.Add(btnEnchant);
        _allBuilding.Add(btnProphesy);

        // These are static events, so each handler stays attached until _Dispose removes it.
        TouchWatcher.onClickTargetHandler += new TouchWatcher.TouchTargetHandler(TouchWatcher_onTouchTargetHandler);
        TouchWatcher.onMouseDownTargetHandler += new TouchWatcher.TouchTargetHandler(TouchWatcher_onMouseDownTargetHandler);
        TouchWatcher.onMouseUp += new TouchWatcher.MouseUpButtonHandler(TouchWatcher_onMouseUpHandler);

		// Replies to the guild-fight request that _Start sends under protocol id 30030 arrive in
		// _OnGuildFightInfo.
		ProtocolManager.AddListener<PtAction<NetProtocol.Guild_fight_infoDown>>(
            30030,
            _OnGuildFightInfo
		);

        EventManager.instance.AddEventListener<Action>(BACK_MAIN_SCENE, BACK_MAIN_SCENE, _OnBackMainScene);

        EventManager.instance.AddEventListener<Action>(MailManager.instance, "UPDATE_MAILS", _OnMailUpdate);

        EventManager.instance.AddEventListener<Action>(BookManager.instance, "UPDATE_ACTIVITY_TIME_DATA", _OnUpdateActivityChapter);

        EventManager.instance.AddEventListener<Action>(GuildManager.instance, "GUILD_APPLIER_NUM_UPDATED", _OnGuildAppliersNumUpdated);

        // Two handlers listen to UPDATE_PLAYER: this one places the camera once, and the one below
        // refreshes the super shop.
        EventManager.instance.AddEventListener<Action>(PlayerManager.instance, "UPDATE_PLAYER", _UpdateCameraPos);

        EventManager.instance.AddEventListener<Action>(MysteryShopTimeManager.Instance, "UPDATE_SUPER_SHOP_TIME", _ShowSuperShop);
        
        EventManager.instance.AddEventListener<Action>(PlayerManager.instance, "UPDATE_PLAYER", _OnUpdatePlayerLongDate);

		// Started by name, so the StopCoroutine call with the same name in _Dispose can stop it.
		StartCoroutine("_Start");

        // The handlers are called once directly so the markers match the current data without
        // waiting for their first events.
        _OnMailUpdate();

        _OnUpdateActivityChapter();

        _OnGuildAppliersNumUpdated();
    }

    /// <summary>
    /// Shows at most one tutorial per return to the main scene. The branches are checked in order,
    /// and the first unpassed tutorial whose level or task condition holds wins, so reordering them
    /// changes which guide a player sees first. Some branches also drag the camera toward the
    /// related building before the guide appears.
    /// </summary>
    private void _OnBackMainScene()
    {
        if (!GuideModule.IsToturialPassed(ToturialType.Learn_Skill_LevelUp) && PlayerManager.me.playerLevel >= 7)//技能升级
        {
            Debug.Log("IsToturialPassed*******Learn_Skill_LevelUp");
            // Some notifications pass an array of the tutorial type and 1, others pass the type
            // alone; each tutorial keeps the shape written here.
            Facade.Instance.SendNotification("SHOW_TOTURIAL", new object[] { ToturialType.Learn_Skill_LevelUp, 1 });
        }
        else if (!GuideModule.IsToturialPassed(ToturialType.Set_PVP_Team)
            && PlayerManager.me.playerLevel >= PlayerManager.instance.showPvPLevel && Panel.allPanels.Count == 0 && HeroManager.instance.GetTeamHeroIDs(TeamSaveType.PVP).Count == 0)//设置竞技场队伍
        {
            Debug.Log("IsToturialPassed*******Set_PVP_Team" + HeroManager.instance.GetTeamHeroIDs(TeamSaveType.PVP).Count);
            CameraControl.instance.dragger.AutoDrag(DragAlign.Left);
            Facade.Instance.SendNotification("SHOW_TOTURIAL", new object[] { ToturialType.Set_PVP_Team, 1 });
        }
        else if (!GuideModule.IsToturialPassed(ToturialType.Learn_Evolve) && PlayerManager.me.playerLevel >= 12)  //进化
        {
            Facade.Instance.SendNotification("SHOW_TOTURIAL", ToturialType.Learn_Evolve);
        }
        else if (!GuideModule.IsToturialPassed(ToturialType.Open_Shop) && PlayerManager.me.playerLevel >= PlayerManager.instance.showShopLevel)  //开启商店
        {
            Debug.Log("IsToturialPassed*******Open_Shop");
            CameraControl.instance.dragger.AutoDrag(DragAlign.Left);
            Facade.Instance.SendNotification("SHOW_TOTURIAL", ToturialType.Open_Shop);
        }
        else if (!GuideModule.IsToturialPassed(ToturialType.Open_Enchant) && PlayerManager.me.playerLevel >= PlayerManager.instance.showEnchantingLevel)  //开启炼金，技能
        {
            Debug.Log("IsToturialPassed*******Open_Enchant");
            CameraControl.instance.dragger.AutoDrag(DragAlign.Right);
            Facade.Instance.SendNotification("SHOW_TOTURIAL", ToturialType.Open_Enchant);
        }
        else if (!GuideModule.IsToturialPassed(ToturialType.Open_Activity) && PlayerManager.me.playerLevel >= PlayerManager.instance.showActivityBattleLevel)  //开启活动
        {
            Debug.Log("IsToturialPassed*******Open_Activity");
            CameraControl.instance.dragger.AutoDrag(DragAlign.Center);
            Facade.Instance.SendNotification("SHOW_TOTURIAL", ToturialType.Open_Activity);
        }
        else if (!GuideModule.IsToturialPassed(ToturialType.Open_Expedition) && PlayerManager.me.playerLevel >= PlayerManager.instance.showExpeditionLevel)  //开启远征
        {
            Debug.Log("IsToturialPassed*******Open_Expedition");
            CameraControl.instance.dragger.AutoDrag(DragAlign.Right);
            Facade.Instance.SendNotification("SHOW_TOTURIAL", ToturialType.Open_Expedition);
        }
        else if (!GuideModule.IsToturialPassed(ToturialType.Open_Guild) && PlayerManager.me.playerLevel >= PlayerManager.instance.showGuildLevel)  //开启联盟
        {
            Debug.Log("IsToturialPassed*******Open_Guild");
            CameraControl.instance.dragger.AutoDrag(DragAlign.Center);
            Facade.Instance.SendNotification("SHOW_TOTURIAL", ToturialType.Open_Guild);
        }
        else if (!GuideModule.IsToturialPassed(ToturialType.Open_Ancient) && PlayerManager.me.playerLevel >= PlayerManager.instance.showGuildExpeditionLevel)   //开启先祖
        {
            Debug.Log("IsToturialPassed*******Open_Ancient");
            Facade.Instance.SendNotification("SHOW_TOTURIAL", ToturialType.Open_Ancient);
            CameraControl.instance.dragger.AutoDrag(DragAlign.Center);
        }
        else if (!GuideModule.IsToturialPassed(ToturialType.Task_ZhouSi_1) && TaskManager.instance.IsFinishedTaskById(7000))  //  领取周寺第1个任务
        {
            Debug.Log("IsToturialPassed*******Task_ZhouSi_1");
            Facade.Instance.SendNotification("SHOW_TOTURIAL", ToturialType.Task_ZhouSi_1);
        }
        else if (!GuideModule.IsToturialPassed(ToturialType.Task_ZhouSi_2) && TaskManager.instance.IsFinishedTaskById(7002))  //  领取周寺第2个任务
        {
            Debug.Log("IsToturialPassed*******Task_ZhouSi_2");
            Facade.Instance.SendNotification("SHOW_TOTURIAL", ToturialType.Task_ZhouSi_2);
        }
        else if (!GuideModule.IsToturialPassed(ToturialType.Task_XiaoLu_1) && TaskManager.instance.IsFinishedTaskById(7001))  //  领取小路第1个任务
        {
            Debug.Log("IsToturialPassed*******Task_XiaoLu_1");
            Facade.Instance.SendNotification("SHOW_TOTURIAL", ToturialType.Task_XiaoLu_1);
        }
        else if (!GuideModule.IsToturialPassed(ToturialType.Task_XiaoLu_2) && TaskManager.instance.IsFinishedTaskById(7003))  //  领取小路第2个任务
        {
            Debug.Log("IsToturialPassed*******Task_XiaoLu_2");
            Facade.Instance.SendNotification("SHOW_TOTURIAL", ToturialType.Task_XiaoLu_2);
        }
        else if (!GuideModule.IsToturialPassed(ToturialType.Task_XiaoLu_3) && TaskManager.instance.IsFinishedTaskById(1305))  //  领取小路第3个任务
        {
            Debug.Log("IsToturialPassed*******Task_XiaoLu_3");
            Facade.Instance.SendNotification("SHOW_TOTURIAL", ToturialType.Task_XiaoLu_3);
        }
        else if (!GuideModule.IsToturialPassed(ToturialType.Finish_Ten_Turn)
            && TaskManager.instance.IsFinishedTaskById(1500) && BookManager.instance.IsTurnPassed(BookManager.instance.turns[12]))  //  主角通10章
        {
            Debug.Log("IsToturialPassed*******Finish_Ten_Turn");
            Facade.Instance.SendNotification("SHOW_TOTURIAL", ToturialType.Finish_Ten_Turn);
        }
        else if (!GuideModule.IsToturialPassed(ToturialType.Get_New_Hero))  //周公抽卡
        {
            Debug.Log("IsToturialPassed*******Get_New_Hero");
            HeroProxy heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            HeroProxy.FilterType filterType = HeroProxy.FilterType.All;
            if (heroProxy.GetFilterCanCallHeroes(filterType).Count > 0)
            {
                Facade.Instance.SendNotification("SHOW_TOTURIAL", new object[] { ToturialType.Get_New_Hero, 1 });
            }
        }
    }

    /// <summary>
    /// When an enabled object is destroyed, Unity calls OnDisable before OnDestroy, so _Dispose can
    /// run twice. The null check on _allBuilding lets the second pass skip the list.
    /// </summary>
    private void OnDestroy()
    {
        _Dispose();
    }

    private void OnDisable()
    {
        _Dispose();
        // Asks Unity to free assets that are no longer referenced once the town screen is hidden.
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Undoes every subscription made in OnEnable. The removals build new delegates, and these
    /// still match the added ones because C# delegate equality compares the target and the method.
    /// </summary>
    private void _Dispose()
    {
        TouchWatcher.onClickTargetHandler -= new TouchWatcher.TouchTargetHandler(TouchWatcher_onTouchTargetHandler);
        TouchWatcher.onMouseDownTargetHandler -= new TouchWatcher.TouchTargetHandler(TouchWatcher_onMouseDownTargetHandler);
        TouchWatcher.onMouseUp -= new TouchWatcher.MouseUpButtonHandler(TouchWatcher_onMouseUpHandler);
        
        EventManager.instance.RemoveEventListener<Action>(BACK_MAIN_SCENE, BACK_MAIN_SCENE, _OnBackMainScene);

        EventManager.instance.RemoveEventListener<Action>(MailManager.instance, "UPDATE_MAILS", _OnMailUpdate);

        EventManager.instance.RemoveEventListener<Action>(BookManager.instance, "UPDATE_ACTIVITY_TIME_DATA", _OnUpdateActivityChapter);

        EventManager.instance.RemoveEventListener<Action>(GuildManager.instance, "GUILD_APPLIER_NUM_UPDATED", _OnGuildAppliersNumUpdated);

        EventManager.instance.RemoveEventListener<Action>(PlayerManager.instance, "UPDATE_PLAYER", _UpdateCameraPos);

        EventManager.instance.RemoveEventListener<Action>(MysteryShopTimeManager.Instance, "UPDATE_SUPER_SHOP_TIME", _ShowSuperShop);
        
        EventManager.instance.RemoveEventListener<Action>(PlayerManager.instance, "UPDATE_PLAYER", _OnUpdatePlayerLongDate);
               
    	// Removed with the same id and handler used in OnEnable.
    	ProtocolManager.RemoveListener<PtAction<NetProtocol.Guild_fight_infoDown>>(
			30030,
			_OnGuildFightInfo
		);

        if (_allBuilding != null)
        {
            _allBuilding.Clear();
            _allBuilding = null;
        }

        // 停止倒计时
        StopCoroutine("_Start");
    }

    /// <summary>
    /// Only the first call acts. It moves the main camera and the Town entry of CameraControl's
    /// camera data to the same position, so the stored Town position agrees with where the camera
    /// starts.
    /// </summary>
    private void _UpdateCameraPos()
    {
        if (_isFirstLogin)
        {
            _isFirstLogin = false;
            // Example: with showGuildLevel 10, a level-12 player starts at afterOpenGuildCameraPos
            // and a level-5 player at beforeOpenGuildCameraPos.
            if (PlayerManager.me.playerLevel >= PlayerManager.instance.showGuildLevel)
            {
                Camera.main.transform.position = afterOpenGuildCameraPos;
                CameraControl.instance.cameraData.Find(
                    p => (p.type == CameraData.Type.Town)).position = afterOpenGuildCameraPos;
            }
            else
            {
                Camera.main.transform.position = beforeOpenGuildCameraPos;
                CameraControl.instance.cameraData.Find(
                    p => (p.type == CameraData.Type.Town)).position = beforeOpenGuildCameraPos;
            }
        }
    }

    /// <summary>
    /// Runs once per second until _Dispose stops it. Each pass advances both countdowns, refreshes
    /// the four markers and handles the guild-fight poll.
    /// </summary>
    private IEnumerator _Start()
    {
        while (true)
        {
            // Zero is checked before the decrement, so the flag turns on one pass after the value
            // reaches zero. Starting from 2, the first pass leaves 1, the second leaves 0, and the
            // third sets _canEnterActivity. While the flag is on, this block is skipped until
            // _OnUpdateActivityChapter clears it.
            if (!_canEnterActivity)
            {
                if (_activityRemainTime == 0)
                {
                    _canEnterActivity = true;
                    _canCountDown = false;
                }
                else if (_activityRemainTime > 0 && _canCountDown)
                {
                    _activityRemainTime--;
                }
            }

            // The same countdown drives the expedition marker.
            if (!_canGuildExpedition)
            {
                if (_guildExpeditionRemainTime == 0)
                {
                    _canGuildExpedition = true;
                    _canGuildExpeditionCountDown = false;
                }
                else if (_guildExpeditionRemainTime > 0 && _canGuildExpeditionCountDown)
                {
                    _guildExpeditionRemainTime--;
                }
            }

            goActivityShow.SetActive(_canEnterActivity);

            // The reward marker shows if either the advanced or the normal lottery draw is free.
            goRewardShow.SetActive(LotteryGoodsManager.Instance.IsFree(Config.LotteryId.ADVANCE) ||
                LotteryGoodsManager.Instance.IsFree(Config.LotteryId.NORMAL));
            goPvpShow.SetActive(PVPManager.instance.isOperate);

            goProphesyRedDot.SetActive(_canGuildExpedition);

            // While the player is in a guild, _guildSeconds counts down, and a guild-fight request
            // is sent when it reaches zero or below. It is set to 30 before sending, so polling
            // continues every 30 seconds even if no reply comes; a reply replaces it through
            // _OnGuildFightInfo.
            if (GuildManager.instance.isHaveGuild)
            {
                _guildSeconds -= 1;
                if (_guildSeconds <= 0)
                {
                    Debug.Log("_GuildSeconds:" + _guildSeconds);
                    _guildSeconds = 30;
                    ProtocolManager.instance.SendMessage(
                        30030,
                        new NetProtocol.Guild_fight_infoUp()
                    );
                }

                // The flag is changed only when it differs from the started state, so SetActive is
                // not called on every pass.
                if (_isGuildFightStarted && !goGuildFightFlag.activeSelf)
                {
                    goGuildFightFlag.SetActive(true);
                }
                else if (!_isGuildFightStarted && goGuildFightFlag.activeSelf)
                {
                    goGuildFightFlag.SetActive(false);
                }
            }
            else
            {
                // Outside a guild the flag is hidden and the counter zeroed. After the player
                // joins a guild, the first pass takes the counter to -1 and sends a request at
                // once.
                if (goGuildFightFlag.activeSelf)
                {
                    goGuildFightFlag.SetActive(false);
                }

                if (_guildSeconds != 0)
                {
                    _guildSeconds = 0;
                }
            }

            yield return new WaitForSeconds(1);
        }
    }

    /// <summary>
    /// Stores whether the guild fight is running and how many seconds _Start waits before the next
    /// request. Only GUILD_TYPE_HAVE_OPP marks the fight as started. The not-started and ended
    /// types use fightStartTime, the others use endTime, and unknown types leave both fields as
    /// they were.
    /// </summary>
    private void _OnGuildFightInfo(int errCode, NetProtocol.Guild_fight_infoDown down)
    {
		switch ((GuildManager.GuildFightType)down.type)
		{
		case GuildManager.GuildFightType.GUILD_FIGHT_TYPE_NOT_STARTED:
			_isGuildFightStarted = false;
            _guildSeconds = down.fightStartTime;
			break;
		case GuildManager.GuildFightType.GUILD_FIGHT_TYPE_NO_OPP:
			_isGuildFightStarted = false;
			_guildSeconds = down.endTime;
			break;
		case GuildManager.GuildFightType.GUILD_TYPE_HAVE_OPP:
			_isGuildFightStarted = true;
			_guildSeconds = down.endTime;
			break;
		case GuildManager.GuildFightType.GUILD_TYPE_END:
			_isGuildFightStarted = false;
			_guildSeconds = down.fightStartTime;
			break;
		case GuildManager.GuildFightType.GUILD_TYPE_TODAY_CREATE:
			_isGuildFightStarted = false;
			_guildSeconds = down.endTime;
			break;
		default:
			break;
		}	
	}

    /// <summary>
    /// Rebuilds the activity and expedition state from BookManager. Both remaining times reset to
    /// the sentinel, and each server entry is matched to a chapter by activity type id. Closed or
    /// exhausted entries are counted, and the smallest remain_time among the rest is kept. The
    /// results are then mapped to the can-enter and countdown flags that _Start uses.
    /// </summary>
    private void _OnUpdateActivityChapter()
    {
        _activityEndCount = 0;
        _guildExpeditionEndCount = 0;
        _activityRemainTime = MAX_ACTIVITY_INTERVAL;
        _guildExpeditionRemainTime = MAX_ACTIVITY_INTERVAL;
        _book = BookManager.instance.chapter.FindAll(
             item =>
             {
                 return item.type == DotaType.Activity;
             }
             );

        _guildExpeditionBook = BookManager.instance.chapter.FindAll(
            item =>
            {
                return item.type == DotaType.Prediction;
            }
            );
        
        // Below the activity level the method returns before the expedition section, so in that
        // case only the activity flags are set here.
        if (PlayerManager.me.playerLevel < PlayerManager.instance.showActivityBattleLevel)
        {
            _canEnterActivity = false;
            _canCountDown = false;
            return;
        }

        // With an empty list, both counts stay 0 and both remaining times stay at the sentinel, so
        // both decisions below end closed.
        if (BookManager.instance.activities.Count != 0)
        {
            foreach (ActivityData item in BookManager.instance.activities)
            {
                var chapter = _book.Find(
                    _item =>
                    {
                        return (int)_item.chapter.activityType == item.type_id;
                    }
                    );

                // Entries with no matching Activity chapter are skipped and not counted.
                if (chapter == null)
                {
                    continue;
                }

                // An entry counts as closed if today, cast to Week, is not among the chapter's
                // open days.
                if(!chapter.chapter.openDay.Contains((Week)BookManager.instance.today))
                {
                    _activityEndCount++;
                    continue;
                }

                // An entry counts as exhausted when its fight count reaches the first turn's
                // maxTimes. The lookup repeats the one above and finds the same chapter.
                if (item.fightcount >=
                    _book.Find(_item =>
                    {
                        return (int)_item.chapter.activityType == item.type_id;
                    }
                    ).chapter.turns[0].maxTimes)
                {
                    _activityEndCount++;
                    continue;
                }

                // Keeps the minimum: remain times of 300 and 90 leave 90, and any entry at 0
                // leaves 0.
                if (item.remain_time <= _activityRemainTime)
                {
                    _activityRemainTime = item.remain_time;
                }
            }

            // The same scan is repeated over the Prediction chapters, and it counts closed or
            // exhausted entries into _guildExpeditionEndCount.
            foreach (var item in BookManager.instance.activities)
            {
                var chapter = _guildExpeditionBook.Find(
                    _item =>
                    {
                        return (int)_item.chapter.activityType == item.type_id;
                    }
                    );

                if (chapter == null)
                {
                    continue;
                }

                // This check compares BookManager.number, not today, with the open days taken as
                // integers.
                if (!chapter.chapter.openDay.Exists(_item =>
                {
                    return (int)_item == BookManager.instance.number;
                }))
                {
                    _guildExpeditionEndCount++;
                    continue;
                }

                if (item.fightcount >=
                    _guildExpeditionBook.Find(_item =>
                    {
                        return (int)_item.chapter.activityType == item.type_id;
                    }
                    ).chapter.turns[0].maxTimes)
                {
                    _guildExpeditionEndCount++;
                    continue;
                }

                if (item.remain_time <= _guildExpeditionRemainTime)
                {
                    _guildExpeditionRemainTime = item.remain_time;
                }
            }
        }

        // If all five entries are closed, the count is 5 and the first branch closes the activity.
        // If only three are closed and none is open, the count is 3 but the sentinel remains, so
        // the second branch closes it. A minimum of 0 opens the activity now; any other value
        // starts the countdown.
        if (_activityEndCount == ACTIVITY_CHAPTERS_COUNT)
        {
            _canEnterActivity = false;
            _canCountDown = false;
        }
        else if (_activityRemainTime == MAX_ACTIVITY_INTERVAL)
        {
            _canEnterActivity = false;
            _canCountDown = false;
        }
        else if (_activityRemainTime == 0)
        {
            _canEnterActivity = true;
            _canCountDown = false;
        }
        else
        {
            _canEnterActivity = false;
            _canCountDown = true;
        }


        // The same decision, applied to the expedition values.
        if (_guildExpeditionEndCount == GUILD_EXPEDITION_COUNT)
        {
            _canGuildExpedition = false;
            _canGuildExpeditionCountDown = false;
        }
        else if (_guildExpeditionRemainTime == MAX_ACTIVITY_INTERVAL)
        {
            _canGuildExpedition = false;
            _canGuildExpeditionCountDown = false;
        }
        else if (_guildExpeditionRemainTime == 0)
        {
            _canGuildExpedition = true;
            _canGuildExpeditionCountDown = false;
        }
        else
        {
            _canGuildExpedition = false;
            _canGuildExpeditionCountDown = true;
        }

        // Applied after the decision so the level gate overrides it and also clears the remaining
        // time.
        if (PlayerManager.me.playerLevel < PlayerManager.instance.showGuildExpeditionLevel)
        {
            _canGuildExpedition = false;
            _canGuildExpeditionCountDown = false;
            _guildExpeditionRemainTime = MAX_ACTIVITY_INTERVAL;
        }
    }

    /// <summary>
    /// Keeps the applicant marker in step with GuildManager's applicant count; it runs on each
    /// count update and once on enable.
    /// </summary>
    private void _OnGuildAppliersNumUpdated()
    {
        if (GuildManager.instance.appliersNum > 0)
        {
            goGuildAppliersShow.SetActive(true);
        }
        else
        {
            goGuildAppliersShow.SetActive(false);
        }
    }

    private void _OnMailUpdate()
    {
        
    }

    /// <summary>
    /// UPDATE_PLAYER also reruns the super-shop check, so player updates can show or hide that
    /// building.
    /// </summary>
    private void _OnUpdatePlayerLongDate()
    {
        _ShowSuperShop();
    }

    private void _ShowHideBtnCheck()
    {
        _btnHideCheck(btnPVP, PlayerManager.instance.showPvPLevel);
        _btnHideCheck(btnshop, PlayerManager.instance.showShopLevel);
        _btnHideCheck(btnGuild, PlayerManager.instance.showGuildLevel);
        _btnHideCheck(btnExpedition, PlayerManager.instance.showExpeditionLevel);
        _btnHideCheck(btnActivityBattle, PlayerManager.instance.showActivityBattleLevel);
        _btnHideCheck(btnEnchant, PlayerManager.instance.showEnchantingLevel);
        _btnHideCheck(btnProphesy, PlayerManager.instance.showGuildExpeditionLevel);
    }

    /// <summary>
    /// Shows or hides one building button by comparing the player's level with its unlock level; a
    /// missing goBtn is skipped.
    /// </summary>
    private void _btnHideCheck(BtnSet bs, int showLevel)
    {
        if (PlayerManager.me.playerLevel < showLevel)
        {
            if (bs.goBtn)
            {
                bs.goBtn.SetActive(false);
            }
        }
        else
        {
            if (bs.goBtn)
            {
                bs.goBtn.SetActive(true);
            }
        }
    }

    #region 神秘商店
    // 鬼市开启时间
    void _ShowSuperShop()
    {
        // The super-shop building, button and image together, is shown if any of the three shop
        // types can open now and hidden otherwise.
        bool isRealShopOpen = MysteryShopTimeManager.Instance.IsCanOpenShop(Config.ShopCommodity.ShopType.MYSTERY_REAL_ITEM_SHOP);   // 实物神秘商店
        bool isFairyCrystalShopOpen = MysteryShopTimeManager.Instance.IsCanOpenShop(Config.ShopCommodity.ShopType.MYSTERY_FAIRY_CRYSTAL_SHOP);   // 仙晶神秘商店
        bool isTeamGuildShopOpen = MysteryShopTimeManager.Instance.IsCanOpenShop(Config.ShopCommodity.ShopType.TEAM_GUILD_SHOP);   // 公会商店
        if(isRealShopOpen || isFairyCrystalShopOpen || isTeamGuildShopOpen)
        {
            btnSuperShop.goBtn.SetActive(true);
            btnSuperShop.goImg.SetActive(true);
        }
        else
        {
            btnSuperShop.goBtn.SetActive(false);
            btnSuperShop.goImg.SetActive(false);
        }
    }

    #endregion 神秘商店

    #region mouse

    private void TouchWatcher_onMouseDownTargetHandler(GameObject go)
    {
    }

    private void TouchWatcher_onMouseUpHandler()
    {
    }
    #endregion
    #region touch

    /// <summary>
    /// Matches the touched object against each building's button in order. For gated buildings, a
    /// player below the unlock level gets a hint with the required level instead of the building
    /// opening. Battle, lottery and super shop have no level check. The prophesy building is
    /// matched by object name, not by reference.
    /// </summary>
    private void TouchWatcher_onTouchTargetHandler(GameObject go)
    {
        if (go == btnPVP.goBtn)
        {
            if (PlayerManager.me.playerLevel < PlayerManager.instance.showPvPLevel)
            {
                Hint.Show(OTManager.Get("town_open_limit", new string[] { PlayerManager.instance.showPvPLevel.ToString() }));
                return;
            }
            _OnClickPVP();
        }
        else if (go == btnshop.goBtn)
        {
            if (PlayerManager.me.playerLevel < PlayerManager.instance.showShopLevel)
            {
                Hint.Show(OTManager.Get("town_open_limit", new string[] { PlayerManager.instance.showShopLevel.ToString() }));
                return;
            }
            _OnClickShop();
        }
        else if (go == btnGuild.goBtn)
        {
            if (PlayerManager.me.playerLevel < PlayerManager.instance.showGuildLevel)
            {
                Hint.Show(OTManager.Get("town_open_limit", new string[] { PlayerManager.instance.showGuildLevel.ToString() }));
                return;
            }
            _OnClickGuild();
        }
        else if (go == btnBattle.goBtn)
        {
            _OnClickBattleMap();
        }
        else if (go == btnLottery.goBtn)
        {
            _OnClickLottery();
        }
        else if (go == btnExpedition.goBtn)
        {
            if (PlayerManager.me.playerLevel < PlayerManager.instance.showExpeditionLevel)
            {
                Hint.Show(OTManager.Get("town_open_limit", new string[] { PlayerManager.instance.showExpeditionLevel.ToString() }));
                return;
            }
            _OnClickExpedition();
        }
        else if (go == btnSuperShop.goBtn)
        {
            _OnClickSuperShop();
        }
        else if (go == btnActivityBattle.goBtn)
        {
            if (PlayerManager.me.playerLevel < PlayerManager.instance.showActivityBattleLevel)
            {
                Hint.Show(OTManager.Get("town_open_limit", new string[] { PlayerManager.instance.showActivityBattleLevel.ToString() }));
                return;
            }
            _OnClickActivityBattle();
        }
        else if (go == btnEnchant.goBtn)
        {
            if (PlayerManager.me.playerLevel < PlayerManager.instance.showEnchantingLevel)
            {
                Hint.Show(OTManager.Get("town_open_limit", new string[] { PlayerManager.instance.showEnchantingLevel.ToString() }));
                return;
            }
            _OnClickEnchant();
        }
        else if (go.name == "btnProphesy")
        {
            // Unlike the other branches, this one uses its own hint key and sends its
            // notifications inline.
            if (PlayerManager.me.playerLevel >= PlayerManager.instance.showGuildExpeditionLevel)
            {
                Facade.Instance.SendNotification("SHOW_GUILD_EXPEDITION");
                Facade.Instance.SendNotification("HIDE_TOWNUI_RIGHT_BAR");
            }
            else
            {
                Hint.Show(OTManager.Get("prophesy_level_enter_limit", new string[] { PlayerManager.instance.showGuildExpeditionLevel.ToString() }));
            }
        }
    }

    /// <summary>
    /// Each click handler plays the confirm sound, hides the town's right bar and requests its
    /// panel through a notification.
    /// </summary>
    private void _OnClickSuperShop()
    {
        Audio.PlayClickOk();
        Facade.Instance.SendNotification("HIDE_TOWNUI_RIGHT_BAR");
        Facade.Instance.SendNotification("SHOW_SUPER_SHOP_ENTRY_PANEL");
    }

    private void _OnClickEnchant()
    {
        Audio.PlayClickOk();
        Facade.Instance.SendNotification("HIDE_TOWNUI_RIGHT_BAR");
        Facade.Instance.SendNotification("SHOW_ENCHANTING_PANEL");
    }

    private void _OnClickActivityBattle()
    {
        Audio.PlayClickOk();
        Facade.Instance.SendNotification("HIDE_TOWNUI_RIGHT_BAR");
        Facade.Instance.SendNotification("SHOW_ACTIVITY_BATTLE_PANEL");
    }

    private void _OnClickPVP()
    {
        Audio.PlayClickOk();
        Facade.Instance.SendNotification("HIDE_TOWNUI_RIGHT_BAR");
        Facade.Instance.SendNotification("SHOW_PVP_PANEL");
    }

    private void _OnClickNoticeWar()
    {
        Audio.PlayClickOk();
        Facade.Instance.SendNotification("HIDE_TOWNUI_RIGHT_BAR");
        Facade.Instance.SendNotification("SHOW_ANNOUNCEMENT_PANEL");

    }
    private void _OnClickShop()
    {
        Audio.PlayClickOk();
        Facade.Instance.SendNotification("HIDE_TOWNUI_RIGHT_BAR");
        Facade.Instance.SendNotification("SHOW_SHOP", ShopCommodity.ShopType.s_SHIP_SHOP);
    }

    /// <summary>
    /// Opens the guild by adding GuildModule to ModuleManager instead of sending a panel
    /// notification.
    /// </summary>
    private void _OnClickGuild()
    {
        Audio.PlayClickOk();
        Facade.Instance.SendNotification("HIDE_TOWNUI_RIGHT_BAR");
        ModuleManager.instance.AddAdditionalModule(typeof(GuildModule));
    }

    /// <summary>
    /// BookModule.EnterIn runs before the right bar is hidden and the battle panel opens for Normal
    /// chapters.
    /// </summary>
    private void _OnClickBattleMap()
    {
        Audio.PlayClickOk();
        BookModule.EnterIn();
        Facade.Instance.SendNotification("HIDE_TOWNUI_RIGHT_BAR");
        Facade.Instance.SendNotification("SHOW_BATTLE_PANEL", DotaType.Normal);
    }
    private void _OnClickLottery()
    {
        Audio.PlayClickOk();
        Facade.Instance.SendNotification("HIDE_TOWNUI_RIGHT_BAR");
        Facade.Instance.SendNotification("SHOW_LOTTERY");
    }

    private void _OnClickExpedition()
    {
        Audio.PlayClickOk();
        Facade.Instance.SendNotification("HIDE_TOWNUI_RIGHT_BAR");
        Facade.Instance.SendNotification("SHOW_EXPEDITION_PANEL");
    }


    #endregion

    /// <summary>
    /// Building labels, found and localized in Awake.
    /// </summary>
    private tk2dTextMesh _txtMystery;
    private tk2dTextMesh _txtEnchant;
    private tk2dTextMesh _txtExpedition;
    private tk2dTextMesh _txtActivity;
    private tk2dTextMesh _txtSacrifice; 
    private tk2dTextMesh _txtGuild;  
    private tk2dTextMesh _txtShop;    
    private tk2dTextMesh _txtBattle;  
    private tk2dTextMesh _txtPvp;  
    private tk2dTextMesh _txtBlack;
    private tk2dTextMesh _txtInterstellar;

    /// <summary>
    /// Set by _OnGuildFightInfo and read by _Start to show or hide the guild-fight flag.
    /// </summary>
    bool _isGuildFightStarted = false;
	/// <summary>
	/// Seconds until _Start sends the next guild-fight request; each pass counts it down, and
	/// server replies replace it.
	/// </summary>
	long _guildSeconds = 0;
}
