/*
 * Holds the player's data record and derives feature-unlock levels from template tables. Init
 * builds lookup tables from TPLManager and registers listeners. A full PlayerData message replaces
 * the record, and partial messages patch single fields chosen by the byte key constants, then
 * raise UPDATE_PLAYER. Other messages set flags that force a team or guild rename, or store a
 * hide-module array and raise SHOW_HIDE_MODULE. Clear drops the record and removes the same
 * listeners, so Init must run again before the record is used. Level-up and open-limit template
 * items are looked up lazily and cached.
 */
using UnityEngine;
using System.Collections.Generic;
using Basic.Net.Protocol;
using NetProtocol;
using Basic.Managers;
using PureMVC.Patterns;

    public class PlayerManager : IManager
    {
        #region Const

        public const string UPDATE_PLAYER = "UPDATE_PLAYER";
        public const string UPDATE_LANGUAGE = "UPDATE_LANGUAGE";
        //最大VIP等级
        public const int MAX_VIP_LEVEL = 15;
        //最小玩家等级
        public const int MIN_PLAYER_LEVEL = 1;
        //最大玩家等级
        public const int MAX_PLAYER_LEVEL = 90;

        public const int NAMEMINLENGTH = 4;
        public const int NAMEMAXLENGTH = 12;

        /// <summary>
        /// Each constant matches the key of an entry in singleDate. NAME is read only by the string
        /// update handler; the numeric handler reads every other key except LANGUAGE, which it
        /// accepts and ignores.
        /// </summary>
        public const byte NAME = 0x00;
        public const byte COIN = 0x01;
        public const byte DIAMOND = 0x02;
        public const byte LEVEL = 0x03;
        public const byte EXP = 0x04;
        public const byte STATUS = 0x05;
        public const byte VIPLEVEL = 0x06;//vip等级
        public const byte PHYSICALSTRENGTH = 0x07;//体力
        public const byte MAXPHYSICALSTRENGTH = 0x08;//最大体力
        public const byte EXCHANGECOIN = 0x09;//今日购买金币次数
        public const byte EXCHANGEPS = 0x0A;//今日购买体力次数
        public const byte PLAYERICON = 0x0B;//玩家头像
        public const byte VIPEXP = 0x0C;//玩家VIP经验值
        public const byte PVPPOTS = 0x0D;//竞技场点数
        public const byte EXPEDITIONPOTS = 0x0E;//远征点数
        public const byte CONTRIBUTE = 0x0F;//贡献点数
        public const byte HADMOTIFYNAME = 0x10;//标识玩家是否改过名字
        public const byte JPUSHFLAG = 0x11;//玩家推送设置开关.1:开启；2：关闭

        public const byte VIP_TIME = 0x12;//玩家续费过VIP的时间
        public const byte PLAYERICONFRAME=0x13;//玩家头像框
        public const byte LANGUAGE=0x14;//游戏语言

        // 功能开放列表
        public const int SHOW_DIAMOND_EXCHANGE_COIN_LEVEL = 12; // 10-13级，钻石兑金币引导
        public const int LEVEL_UP_HERO_SKILL_OPEN_LEVEL = 7; // 强化中强化技能的开启

        public const int SHOW_ELITE_LEVEL = 11;//显示精英副本的最小用户等级
        public const int MODULE_HIDE_QTE_INDEX = 0;
        public const int MODULE_HIDE_INNER_NOTICE_INDEX = 1;
        public const int MODULE_HIDE_HARD_EXPEDITION_INDEX = 2;

        #endregion
        #region Field

        private bool _isNeedForceToModifyTeamName;
        private bool _isNeedForceToModifyGuildName;

        private NetProtocol.PlayerData _player;
        private long _playerId;
        private bool _isEnter;

        /// <summary>
        /// These are defaults until _InitTpl overrides them from the open-limit table; _InitTpl
        /// does not assign showBlackShopVipLevel, buySoulBoxVipLevel or showSoulBoxVipLevel, so
        /// those keep these values.
        /// </summary>
        public int showPvPLevel = 10;
        public int showEnchantingLevel = 19;
        public int showActivityBattleLevel = 14;
        public int showShopLevel = 12;
        public int showExpeditionLevel = 30;
        public int showGuildLevel = 11;
        public int showHideShopVipLevel = 9;
        public int showBlackShopVipLevel = 11;
        public int showGuildExpeditionLevel = 55;
        public int worldChatLevel = 11;
        public int buySoulBoxVipLevel = 11;
        public int showSoulBoxVipLevel = 9;
        public int pvp_No_Refresh_Rank = 100;

        /// <summary>
        /// Maps each open-limit template id to its openlevel; it is filled once in _InitTpl and
        /// read only there.
        /// </summary>
        private Dictionary<string, int> _levelLimitDic;
        /// <summary>
        /// Lazy cache from player level to its level-up template item, filled by
        /// GetPlayerLevelUpData.
        /// </summary>
        private Dictionary<int, PlayerLevelUpTplItem> _playerLevelUpDic;
        /// <summary>
        /// Lazy cache of open-limit items keyed by level + type * 100, filled by
        /// GetOpenLimitFunction.
        /// </summary>
        private Dictionary<int, OpenLimitTplItem> _openLimitDic;
        private byte[] _updateModuleArray;
        private bool _isRegister;

        #endregion

        #region Constructors

        public PlayerManager()
        {
            if (_instance != null)
            {
                throw new UnityException("Error: Please use instance to get PlayerManager.");
            }
        }

        #endregion

        #region Property
        /// <summary>
        /// A static initializer runs at type setup, before any outside call, so the constructor's
        /// null check passes only for this instance.
        /// </summary>
        private static PlayerManager _instance = new PlayerManager();
        public bool isNeedForceToModifyTeamName
        {
            get { return _isNeedForceToModifyTeamName; }
            set { _isNeedForceToModifyTeamName = value; }
        }

        public bool isNeedForceToModifyGuildName
        {
            get { return _isNeedForceToModifyGuildName; }
            set { _isNeedForceToModifyGuildName = value; }
        }

        public long playerId { get { return _playerId; } }

        public bool isEnter
        {
            get { return _isEnter; }
        }

        public static PlayerManager instance { get { return _instance; } }

        public byte[] updateModuleArray
        { 
            get { return _updateModuleArray; }
        }

        public bool isRegister {
            get { return _isRegister; }
            set { _isRegister = value; }
        }

        #endregion

        #region Method

        /// <summary>
        /// Only stores the id; isEnter stays false until EndEnterGame. Clear resets neither value.
        /// </summary>
        public void BeginEnterGame(long playerId)
        {
            _playerId = playerId;
        }

        public void EndEnterGame()
        {
            _isEnter = true;
        }


        public void Init()
        {
            // The template tables are read first, so TPLManager must already be loaded when Init
            // runs.
            _InitTpl();
            // An empty record lets `me` return non-null before message 13001 arrives; that message
            // replaces the object.
            _player = new NetProtocol.PlayerData();
            ProtocolManager.AddListener<PtAction<NetProtocol.PlayerData>>(13001, _OnGetPlayerInfoComplete);
            ProtocolManager.AddListener<PtAction<NetProtocol.UpdatePlayerDate_L>>(13018, _OnUpdatePlayerLongDate);
            ProtocolManager.AddListener<PtAction<NetProtocol.UpdatePlayerDate_S>>(13019, _OnUpdatePlayerStringDate);
            ProtocolManager.AddListener<PtAction<NetProtocol.HideModuleDown>>(10005, _OnUpdateModuleControl);
            ProtocolManager.AddListener<PtAction<NetProtocol.ForceToRenamePlayerNameDown>>(13114, _OnForceToRenamePlayerName);
            ProtocolManager.AddListener<PtAction<NetProtocol.GuildForceToModifyNameDown>>(13115, _OnForceToModifyGuildName);

    }

        public void Clear()
        {
            // After this, `me` and `player` return null until Init runs again, and every handler
            // and getter that reads them depends on that.
            _player = null;
			_isRegister = false;
            ProtocolManager.RemoveListener<PtAction<NetProtocol.PlayerData>>(13001, _OnGetPlayerInfoComplete);
            ProtocolManager.RemoveListener<PtAction<NetProtocol.UpdatePlayerDate_L>>(13018, _OnUpdatePlayerLongDate);
            ProtocolManager.RemoveListener<PtAction<NetProtocol.UpdatePlayerDate_S>>(13019, _OnUpdatePlayerStringDate);
            ProtocolManager.RemoveListener<PtAction<NetProtocol.HideModuleDown>>(10005, _OnUpdateModuleControl);
            ProtocolManager.RemoveListener<PtAction<NetProtocol.ForceToRenamePlayerNameDown>>(13114, _OnForceToRenamePlayerName);
            ProtocolManager.RemoveListener<PtAction<NetProtocol.GuildForceToModifyNameDown>>(13115, _OnForceToModifyGuildName);
        }

        void _OnForceToModifyGuildName(int errCode, NetProtocol.GuildForceToModifyNameDown down)
        {
            if(errCode== (int)NetProtocol.SocketErrorCode.SUCCESSFUL)
            {
                isNeedForceToModifyGuildName = true;
            }
        }

        void _OnUpdateModuleControl(int errCode, NetProtocol.HideModuleDown args = null)
        {
            // This handler also needs a non-null payload; the array is stored by reference and
            // listeners are told through the SHOW_HIDE_MODULE event.
            if(errCode == (int)NetProtocol.SocketErrorCode.SUCCESSFUL && args!=null)
            {
                _updateModuleArray = args.updateModuleArray;
                EventManager.Dispatch(instance, "SHOW_HIDE_MODULE");
            }
        }

        void _OnForceToRenamePlayerName(int errCode, NetProtocol.ForceToRenamePlayerNameDown down)
        {
            if (errCode == (int)NetProtocol.SocketErrorCode.SUCCESSFUL)
            {
                isNeedForceToModifyTeamName = true;
            }
        }
        /// <summary>
        /// Every template entry with a non-null id is added. Dictionary.Add throws on a repeated
        /// id, so ids must be unique in the table.
        /// </summary>
        private void _InitTpl()
        {
            _playerLevelUpDic = new Dictionary<int, PlayerLevelUpTplItem>();
            _openLimitDic = new Dictionary<int, OpenLimitTplItem>();
            _levelLimitDic = new Dictionary<string, int>();
            for (int i = 0; i < TPLManager.instance.openLimitTplItems.Length; i++)
            {
                if (TPLManager.instance.openLimitTplItems[i].id != null)
                {
                    _levelLimitDic.Add(TPLManager.instance.openLimitTplItems[i].id, TPLManager.instance.openLimitTplItems[i].openlevel);
                }
            }
            // Each key is optional, and a missing key keeps the field default. Some keys differ
            // from their fields: "hideShop" sets showHideShopVipLevel, "pvpNoRefreshRank" sets
            // pvp_No_Refresh_Rank and "ancient" sets showGuildExpeditionLevel.
            if (_levelLimitDic.ContainsKey("pvp"))
            {
                showPvPLevel = _levelLimitDic["pvp"];
            }
            if (_levelLimitDic.ContainsKey("enchanting"))
            {
                showEnchantingLevel = _levelLimitDic["enchanting"];
            }
            if (_levelLimitDic.ContainsKey("activityBattle"))
            {
                showActivityBattleLevel = _levelLimitDic["activityBattle"];
            }
            if (_levelLimitDic.ContainsKey("shop"))
            {
                showShopLevel = _levelLimitDic["shop"];
            }
            if (_levelLimitDic.ContainsKey("expedition"))
            {
                showExpeditionLevel = _levelLimitDic["expedition"];
            }
            if (_levelLimitDic.ContainsKey("guild"))
            {
                showGuildLevel = _levelLimitDic["guild"];
            }
            if (_levelLimitDic.ContainsKey("hideShop"))
            {
                showHideShopVipLevel = _levelLimitDic["hideShop"];
            }
            if (_levelLimitDic.ContainsKey("worldChat"))
            {
                worldChatLevel = _levelLimitDic["worldChat"];
            }
            if (_levelLimitDic.ContainsKey("pvpNoRefreshRank"))
            {
                pvp_No_Refresh_Rank = _levelLimitDic["pvpNoRefreshRank"];
            }
            if (_levelLimitDic.ContainsKey("ancient"))
            {
                showGuildExpeditionLevel = _levelLimitDic["ancient"];
            }
        }

        public string GetSelfIp()
        {
            // Falls back to the loopback address when the record holds no client IP, either null
            // or empty.
            return string.IsNullOrEmpty(player.clientIp) ? "127.0.0.1" : player.clientIp;
        }

        #region 事件处理

        private void _OnUpdatePlayerStringDate(int errCode, NetProtocol.UpdatePlayerDate_S down = null)
        {
            if (errCode == (int)NetProtocol.SocketErrorCode.SUCCESSFUL)
            {
                // Only the NAME key is handled here; every other key is skipped by the switch.
                for (int i = 0; i < down.singleDate.Length; i++)
                {
                    switch (down.singleDate[i].key)
                    {
                        case NAME:
                            PlayerManager.me.playerName = down.singleDate[i].value;
                            break;
                    }
                }
            }
            // This sits outside the success check, so UPDATE_PLAYER fires even when errCode
            // reports failure, unlike the numeric handler.
            EventManager.Dispatch(instance, UPDATE_PLAYER);
        }

        private void _OnUpdatePlayerLongDate(int errCode, NetProtocol.UpdatePlayerDate_L down = null)
        {
            if (errCode == (int)NetProtocol.SocketErrorCode.SUCCESSFUL)
            {
                // Each value arrives in one wide field and is cast down to the width of the target
                // field: int, short or byte.
                for (int i = 0; i < down.singleDate.Length; i++)
                {
                    switch (down.singleDate[i].key)
                    {
                        case COIN:
                            PlayerManager.me.playerCoin = (int)down.singleDate[i].value;
                            break;
                        case DIAMOND:
                            PlayerManager.me.playerDiamond = (int)down.singleDate[i].value;
                            break;
                        case LEVEL:
                            // The panel gets the old level before the field is overwritten, so
                            // these two lines must stay in this order.
                            PlayerLevelUpPanel levelUpPanel = Pool.GetUI<PlayerLevelUpPanel>("GUI_PlayerLevelUp");
                            levelUpPanel.UpdatePlayerLevelUpPanel(PlayerManager.me.playerLevel, (int)down.singleDate[i].value);
                            PlayerManager.me.playerLevel = (int)down.singleDate[i].value;
                            GameAnalytics.OnPlayerLevelUp();
                            SDKHelper.instance.SendUserInfoToLJ(SDKHelper.MessageType.levelUp);
                            // Looks up an open-limit item of type LEVEL at exactly the new level.
                            // The panel opens only if one exists and its canShowFunctionOpen is 1.
                            // Each of the up to four calls reloads the item's des text.
                            if (GetOpenLimitFunction(PlayerManager.me.playerLevel, LimitType.LEVEL) != null &&
                                GetOpenLimitFunction(PlayerManager.me.playerLevel, LimitType.LEVEL).canShowFunctionOpen == 1)
                            {
                                OpenLimitFunctionPanel levelOpenLimitPanel = Pool.GetUI<OpenLimitFunctionPanel>("GUI_OpenLimitFunctionPanel");
                                levelOpenLimitPanel.UpdateOpenLimitFunctionPanel(GetOpenLimitFunction(PlayerManager.me.playerLevel, LimitType.LEVEL).des,
                                    GetOpenLimitFunction(PlayerManager.me.playerLevel, LimitType.LEVEL).icon);
                            }
                            break;
                        case EXP:
                            PlayerManager.me.playerExp = (int)down.singleDate[i].value;
                            break;
                        case STATUS:
                            PlayerManager.me.status = (short)down.singleDate[i].value;
                            break;
                        case VIPLEVEL:
                            // The level is stored as a byte and then checked against VIP-type
                            // open-limit items at exactly that level, the same way as the LEVEL
                            // case.
                            PlayerManager.me.playerVipLevel = (byte)down.singleDate[i].value;
                            if (GetOpenLimitFunction(PlayerManager.me.playerVipLevel, LimitType.VIP) != null &&
                                GetOpenLimitFunction(PlayerManager.me.playerVipLevel, LimitType.VIP).canShowFunctionOpen == 1)
                            {
                                OpenLimitFunctionPanel vipOpenLimitPanel = Pool.GetUI<OpenLimitFunctionPanel>("GUI_OpenLimitFunctionPanel");
                                vipOpenLimitPanel.UpdateOpenLimitFunctionPanel(GetOpenLimitFunction(PlayerManager.me.playerVipLevel, LimitType.VIP).des,
                                    GetOpenLimitFunction(PlayerManager.me.playerVipLevel, LimitType.VIP).icon);
                            }
                            break;
                        case PHYSICALSTRENGTH:
                            PlayerManager.me.playerPhysicalStrength = (int)down.singleDate[i].value;
                            break;
                        case MAXPHYSICALSTRENGTH:
                            PlayerManager.me.playerMaxPhysicalStrength = (int)down.singleDate[i].value;
                            break;
                        case EXCHANGEPS:
                            PlayerManager.me.playerexchangePs = (short)down.singleDate[i].value;
                            break;
                        case EXCHANGECOIN:
                            PlayerManager.me.playerexchangeCoin = (short)down.singleDate[i].value;
                            break;
                        case PLAYERICON:
                            PlayerManager.me.playerIcon = (short)down.singleDate[i].value;
                            break;
                        case VIPEXP:
                            PlayerManager.me.playerVIPExp = (int)down.singleDate[i].value;
                            break;
                        case PVPPOTS:
                            PlayerManager.me.playerPVPPoints = (int)down.singleDate[i].value;
                            break;
                        case EXPEDITIONPOTS:
                            PlayerManager.me.playerExpeditionPoints = (int)down.singleDate[i].value;
                            break;
                        case CONTRIBUTE:
                            PlayerManager.me.playerContribute = (int)down.singleDate[i].value;
                            break;
                        case HADMOTIFYNAME:
                            PlayerManager.me.hadMotifyName = (byte)down.singleDate[i].value;
                            break;
                        case JPUSHFLAG:
                            PlayerManager.me.jpushFlag = (byte)down.singleDate[i].value;
                            break;
                        case VIP_TIME:
                            PlayerManager.me.vipTime = (int)down.singleDate[i].value;
                            break;
                        case PLAYERICONFRAME:
                            PlayerManager.me.playerIconFrame = (int)down.singleDate[i].value;
                            break;
                        // The LANGUAGE key is accepted but nothing is stored for it.
                        case LANGUAGE:
                            break;
                        default:
                            break;
                    }
                }
                // Unlike the string handler, the event fires only on success, once per message
                // after all entries are applied.
                EventManager.Dispatch(instance, UPDATE_PLAYER);
            }
        }

        private void _OnGetPlayerInfoComplete(int errCode, NetProtocol.PlayerData down = null)
        {
            if (errCode == (int)NetProtocol.SocketErrorCode.SUCCESSFUL)
            {
                // The received object becomes the record as a whole, so fields missing from it are
                // not merged from the old record.
                _player = down;
                EventManager.Dispatch(instance, UPDATE_PLAYER);
            }
            else
            {
                Log.Debug("Error: Get Player Data Error.");
            }
        }

        #endregion
        #region 返回数据

        /// <summary>
        /// A static shortcut used by the handlers; it is null whenever the record is, such as after
        /// Clear.
        /// </summary>
        public static NetProtocol.PlayerData me { get { return _instance != null ? _instance.player : null; } }

        public NetProtocol.PlayerData player { get { return _player; } }

        public PlayerLevelUpTplItem GetPlayerLevelUpData()
        {
            return GetPlayerLevelUpData(me.playerLevel);
        }

        /// <summary>
        /// Levels are 1-based: level 1 reads array index 0. A level of 0 or beyond the array length
        /// throws when it is first requested, and the result is cached after the first lookup.
        /// </summary>
        public PlayerLevelUpTplItem GetPlayerLevelUpData(int level)
        {
            if (!_playerLevelUpDic.ContainsKey(level))
            {
                _playerLevelUpDic.Add(level, TPLManager.instance.playerLevelUpTplItems[level - 1]);
            }
            return _playerLevelUpDic[level];
        }

        /// <summary>
        /// The cache key packs both inputs, e.g. level 15 with a type value of 2 gives 215. This
        /// stays unique only while levels are below 100, which holds for MAX_PLAYER_LEVEL 90.
        /// </summary>
        public OpenLimitTplItem GetOpenLimitFunction(int level,LimitType type)
        {
            if (!_openLimitDic.ContainsKey(level + (int)type * 100))
            {
                // The table is scanned twice, by Exists and then by Find, and the first match is
                // cached. A miss returns null without caching, so it is scanned again on every
                // call.
                if (System.Array.Exists<OpenLimitTplItem>(TPLManager.instance.openLimitTplItems, item => item.openlevel == level && item.type == (int)type))
                {
                    _openLimitDic.Add(level + (int)type * 100, System.Array.Find<OpenLimitTplItem>(TPLManager.instance.openLimitTplItems, item => item.openlevel == level && item.type == (int)type));
                }
                else {
                    return null;
                }
            }
            OpenLimitTplItem itemData = _openLimitDic[level + (int)type * 100];
            // The localized description is written onto the cached template item itself on every
            // call, keyed by the item's id.
            itemData.des = Basic.Managers.OTManager.Get("client_cfg_openlimit_" + itemData.id + "_des");
            return itemData;

        }

        #endregion
        #endregion
    }
