/*
 * Mediates the town main screen. On registration it switches the camera to the town view. Outside
 * the simulator it also loads the TownUI bar, keeps that bar in sync with player updates, and
 * starts at most one tutorial. After that it reacts to town notifications by toggling parts of
 * TownUI. It also creates or recycles pooled panels: the right bar, the download gift panel and
 * the bind panel. Each panel reference is kept until the matching hide, so each panel exists at
 * most once. Removal drops the player-update listener added at registration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using Config;
using NetProtocol;
using Basic.Managers;

/// <summary>
/// 主界面 主Mediator
/// </summary>
public class TownMediator : Mediator
{
    /// <summary>
    /// TownModule removes the mediator by this name when it is disposed.
    /// </summary>
    public static string NAME = "TownMediator";

    /// <summary>
    /// Stays null in the simulator, which is why every UI-touching handler below checks it.
    /// </summary>
    private TownUI _UI;
    private TownRightBar _rightBar;
    /// <summary>
    /// These three stay null until their show notification arrives and are set back to null when
    /// recycled.
    /// </summary>
    private DownGiftPanel _DownloadGiftPanel;
    private FacebookBind _facebookBind;

    public TownMediator() : base(NAME) { }

    /// <summary>
    /// The tutorial checks form one else-if chain, so only the first unpassed tutorial whose
    /// condition holds is triggered per registration. Reordering the branches changes which
    /// tutorial wins. Learn_Skill_LevelUp and Arena_First_LevelUp are gated at levels 7 and 12. The
    /// feature-unlock branches compare against thresholds held in PlayerManager.
    /// </summary>
    public override void OnRegister()
    {
        //城镇切换镜头
        CameraControl.instance.Change( CameraData.Type.Town );

        //模拟器不应该加载UI
        if ( !GameConfig.ISSIMULATOR )
        {
            _UI = Pool.GetUI<TownUI>( "GUI_TownUIBar", true );
            _UI.UpdateContent();
            _UI.UpdatePs();
            // The same listener is removed in OnRemove. Its callback repeats the two refresh calls
            // above.
            EventManager.AddListener<Action>( PlayerManager.instance, "UPDATE_PLAYER", _OnPlayerUpdate );
            
            //出宝箱引导
            if (!GuideModule.IsToturialPassed(ToturialType.Lottery_TurnOver1))
            {
                Debug.Log("IsToturialPassed*******Lottery_1");
                // Some branches send an object[2] holding the tutorial type and 1, while others
                // send the bare type. A SHOW_TOTURIAL listener therefore receives both payload
                // shapes.
                SendNotification("SHOW_TOTURIAL", new object[2] { ToturialType.Lottery_TurnOver1, 1 });
            }
            else if (!GuideModule.IsToturialPassed(ToturialType.Lottery_TurnOver2))
            {
                Debug.Log("IsToturialPassed*******Lottery_2");
                SendNotification("SHOW_TOTURIAL", new object[2] { ToturialType.Lottery_TurnOver2, 1 });
            }
            //选择玩法引导
            else if (!GuideModule.IsToturialPassed(ToturialType.Copy_fight_entry))
            {
                Debug.Log("IsToturialPassed*******Copy_fight_entry");
                SendNotification("SHOW_TOTURIAL", new object[2] { ToturialType.Copy_fight_entry, 1 });
            }
            //装备引导
            else if (GuideModule.IsToturialPassed(ToturialType.Hero_select_Panel) && !GuideModule.IsToturialPassed(ToturialType.Learn_Equip))
            {
                // This branch is only eligible once the Hero_select_Panel tutorial has been
                // passed.
                Debug.Log("IsToturialPassed*******Learn_Equip");
                SendNotification("SHOW_TOTURIAL", new object[2] { ToturialType.Learn_Equip, 1 });
            }
            //技能升级
            else if (!GuideModule.IsToturialPassed(ToturialType.Learn_Skill_LevelUp) && PlayerManager.me.playerLevel >= 7)
            {
                Debug.Log("IsToturialPassed*******Learn_Skill_LevelUp");
                SendNotification("SHOW_TOTURIAL", new object[2] { ToturialType.Learn_Skill_LevelUp, 1 });
            }else if (!GuideModule.IsToturialPassed(ToturialType.Arena_First_LevelUp) && PlayerManager.me.playerLevel >= 12){
                SendNotification("SHOW_TOTURIAL",  ToturialType.Arena_First_LevelUp );
            }
            //开启商店
            else if (!GuideModule.IsToturialPassed(ToturialType.Open_Shop) && PlayerManager.me.playerLevel >= PlayerManager.instance.showShopLevel)
            {
                Debug.Log("IsToturialPassed*******Open_Shop");
                // Each unlock branch first drags the town camera to one side, presumably so the
                // unlocked feature is in view. The Open_Ancient branch does the same steps in the
                // opposite order.
                CameraControl.instance.dragger.AutoDrag(DragAlign.Left);
                SendNotification("SHOW_TOTURIAL", ToturialType.Open_Shop);
            }
            //开启附魔
            else if (!GuideModule.IsToturialPassed(ToturialType.Open_Enchant) && PlayerManager.me.playerLevel >= PlayerManager.instance.showEnchantingLevel)
            {
                Debug.Log("IsToturialPassed*******Open_Enchant");
                CameraControl.instance.dragger.AutoDrag(DragAlign.Right);
                SendNotification("SHOW_TOTURIAL", ToturialType.Open_Enchant);
            }
            //开启活动
            else if (!GuideModule.IsToturialPassed(ToturialType.Open_Activity) && PlayerManager.me.playerLevel >= PlayerManager.instance.showActivityBattleLevel)
            {
                Debug.Log("IsToturialPassed*******Open_Activity");
                CameraControl.instance.dragger.AutoDrag(DragAlign.Center);
                SendNotification("SHOW_TOTURIAL", ToturialType.Open_Activity);
            }//开启远征
            else if (!GuideModule.IsToturialPassed(ToturialType.Open_Expedition) && PlayerManager.me.playerLevel >= PlayerManager.instance.showExpeditionLevel)
            {
                Debug.Log("IsToturialPassed*******Open_Expedition");
                CameraControl.instance.dragger.AutoDrag(DragAlign.Right);
                SendNotification("SHOW_TOTURIAL", ToturialType.Open_Expedition);
            }

                //公会值守 引导
            else if (!GuideModule.IsToturialPassed(ToturialType.Open_Guild) && PlayerManager.me.playerLevel >= PlayerManager.instance.showGuildLevel)
            {
                Debug.Log("IsToturialPassed*******Open_Guild");
                CameraControl.instance.dragger.AutoDrag(DragAlign.Center);
                SendNotification("SHOW_TOTURIAL", ToturialType.Open_Guild);
            }

                //公会小队远征 引导
            else if (!GuideModule.IsToturialPassed(ToturialType.Open_Ancient) && PlayerManager.me.playerLevel >= PlayerManager.instance.showGuildExpeditionLevel)
            {
                Debug.Log("IsToturialPassed*******Open_Ancient");
                SendNotification("SHOW_TOTURIAL", ToturialType.Open_Ancient);
                CameraControl.instance.dragger.AutoDrag(DragAlign.Center);
            }
                //日常活动 引导
            else if (!GuideModule.IsToturialPassed(ToturialType.Task_ZhouSi_1) && TaskManager.instance.IsFinishedTaskById(7000))
            {
                // The task-based tutorials fire only after the listed task id counts as finished.
                Debug.Log("IsToturialPassed*******Task_ZhouSi_1");
                SendNotification("SHOW_TOTURIAL", ToturialType.Task_ZhouSi_1);
            }
            else if (!GuideModule.IsToturialPassed(ToturialType.Task_ZhouSi_2) && TaskManager.instance.IsFinishedTaskById(7002))
            {
                Debug.Log("IsToturialPassed*******Task_ZhouSi_2");
                SendNotification("SHOW_TOTURIAL", ToturialType.Task_ZhouSi_2);
            }
            else if (!GuideModule.IsToturialPassed(ToturialType.Task_XiaoLu_1) && TaskManager.instance.IsFinishedTaskById(7001))
            {
                Debug.Log("IsToturialPassed*******Task_XiaoLu_1");
                SendNotification("SHOW_TOTURIAL", ToturialType.Task_XiaoLu_1);
            }
            else if (!GuideModule.IsToturialPassed(ToturialType.Task_XiaoLu_2) && TaskManager.instance.IsFinishedTaskById(7003))
            {
                Debug.Log("IsToturialPassed*******Task_XiaoLu_2");
                SendNotification("SHOW_TOTURIAL", ToturialType.Task_XiaoLu_2);
            }
            else if (!GuideModule.IsToturialPassed(ToturialType.Task_XiaoLu_3) && TaskManager.instance.IsFinishedTaskById(1305))
            {
                Debug.Log("IsToturialPassed*******Task_XiaoLu_3");
                SendNotification("SHOW_TOTURIAL", ToturialType.Task_XiaoLu_3);
            }

            //结束引导
            else if (!GuideModule.IsToturialPassed(ToturialType.Finish_Ten_Turn) && TaskManager.instance.IsFinishedTaskById(1500) && BookManager.instance.IsTurnPassed(BookManager.instance.turns[12]))
            {
                // The condition indexes turns[12], so turns needs at least 13 entries.
                Debug.Log("IsToturialPassed*******Finish_Ten_Turn");
                SendNotification("SHOW_TOTURIAL", ToturialType.Finish_Ten_Turn);
            }
            //设置pvp队伍
            else if (!GuideModule.IsToturialPassed(ToturialType.Set_PVP_Team) && PlayerManager.me.playerLevel >= PlayerManager.instance.showPvPLevel && Panel.allPanels.Count == 0 && HeroManager.instance.GetTeamHeroIDs(TeamSaveType.PVP).Count == 0)
            {
                // This branch also requires that no panel is open and that the PVP team holds no
                // heroes. The log line repeats that count, which is 0 here.
                Debug.Log("IsToturialPassed*******Set_PVP_Team" + HeroManager.instance.GetTeamHeroIDs(TeamSaveType.PVP).Count);
                CameraControl.instance.dragger.AutoDrag(DragAlign.Left);
                SendNotification("SHOW_TOTURIAL", new object[2] { ToturialType.Set_PVP_Team, 1 });
            }
            else if(!GuideModule.IsToturialPassed(ToturialType.Get_New_Hero))
            {                
                // The branch is taken whenever Get_New_Hero is unpassed. Its notification is sent
                // only if the proxy lists at least one hero that can be called, so otherwise no
                // tutorial appears at all.
                Debug.Log("IsToturialPassed*******Get_New_Hero");
                HeroProxy _proxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
                HeroProxy.FilterType _filter = HeroProxy.FilterType.All;
                if (_proxy.GetFilterCanCallHeroes(_filter).Count > 0)
                {
                    SendNotification("SHOW_TOTURIAL", new object[2] { ToturialType.Get_New_Hero, 1 });
                }
            }
        }
    }

    /// <summary>
    /// The null check covers the simulator path, where _UI is never created.
    /// </summary>
    private void _OnPlayerUpdate()
    {
        if (_UI != null)
        {
            _UI.UpdateContent();
            _UI.UpdatePs();
        }
    }

    public override void OnRemove()
    {
        EventManager.RemoveListener<Action>( PlayerManager.instance, "UPDATE_PLAYER", _OnPlayerUpdate );
    }

    /// <summary>
    /// Only names returned here reach HandleNotification, so a new case there also needs an entry
    /// in this list. Each of the 16 names listed has a case.
    /// </summary>
    public override IList<string> ListNotificationInterests()
    {
        List<string> notiList = new List<string>();
        notiList.Add( TownNotes.PUSH_TOWNUI_STATE );
        notiList.Add( TownNotes.POP_TOWNUI_STATE );
        notiList.Add( TownNotes.SHOW_TOWNUI_RIGHT_BAR );
        notiList.Add( TownNotes.HIDE_TOWNUI_RIGHT_BAR );
        notiList.Add( TownNotes.UPDATE_SIGNINMONTH );
        notiList.Add( TownNotes.SHOW_DOWN_GIFT_PANEL );
        notiList.Add( TownNotes.HIDE_DOWN_GIFT_PANEL );
        notiList.Add( TownNotes.UPDATE_TOWN_PLAYINFO );
        notiList.Add( TownNotes.FACEBOOK_BIND );
        notiList.Add( TownNotes.HIDE_FACEBOOK_BIND );
        notiList.Add( TownNotes.SHOW_NEW_PRIVATE_CHAT_NOTIFICATION );
        notiList.Add( TownNotes.SHOW_PRIVATE_CHAT );
		notiList.Add(TownNotes.SHOW_TOP_CENTER);
		notiList.Add(TownNotes.HIDE_TOP_CENTER);
        notiList.Add(TownNotes.SHOW_TOP_RIGHT);
        notiList.Add(TownNotes.HIDE_TOP_RIGHT);
        return notiList;
    }

    public override void HandleNotification( INotification notification )
    {
        switch ( notification.Name )
        {
            case TownNotes.PUSH_TOWNUI_STATE:
                if ( _UI != null )
                {
                    // The body must be a TownUIBase.State; any other type makes the cast throw.
                    _UI.PushState( (TownUIBase.State)notification.Body );
                }
                break;
            case TownNotes.POP_TOWNUI_STATE:
                if ( _UI != null )
                {
                    _UI.PopState( (TownUIBase.State)notification.Body );
                }
                break;
            case TownNotes.SHOW_TOP_CENTER:
                if (_UI != null)
                {
                    // The whole UI object is reactivated if hidden, because Unity only shows the
                    // center child when its parent is active.
                    if (!_UI.gameObject.activeSelf)
                        _UI.gameObject.SetActive(true);
                    _UI.center.SetActive(true);
                }
                break;
            case TownNotes.HIDE_TOP_CENTER:
                if (_UI != null)
                {
                    _UI.center.SetActive(false);
                }
                break;
            case TownNotes.SHOW_TOP_RIGHT:
                if (_UI != null)
                {
                    _UI.goRight.SetActive(true);
                }
                break;
            case TownNotes.HIDE_TOP_RIGHT:
                if (_UI != null)
                {
                    _UI.goRight.SetActive(false);
                }
                break;
            case TownNotes.SHOW_TOWNUI_RIGHT_BAR:
                if ( _rightBar == null )
                {
                    // The right bar is fetched from the pool once. Every show, including repeats,
                    // re-applies the button enable state from the TownUI's current state.
                    _rightBar = Pool.GetUI( "GUI_TopRightBar" ).GetComponent<TownRightBar>();
                }
                if ( _rightBar != null && _UI != null )
                {
                    _rightBar.SetBtnEnable( _UI.GetCurrentState() );
                }
                break;
            case TownNotes.HIDE_TOWNUI_RIGHT_BAR:
                if ( _rightBar != null )
                {
                    // Returned to the pool and cleared, so the next show fetches a fresh instance.
                    Pool.Recycle( _rightBar.gameObject );
                    _rightBar = null;
                }
                break;
            case TownNotes.UPDATE_SIGNINMONTH:
                if ( _UI != null )
                {
                    _UI.UpdateSignMonth();
                }
                break;
            case TownNotes.SHOW_DOWN_GIFT_PANEL:
                // Fetched once and kept until hidden, so a second show reuses the panel.
                if (_DownloadGiftPanel == null)
                {
                    _DownloadGiftPanel = Pool.GetUI("GUI_Moregift").GetComponent<DownGiftPanel>();
                }
                break;
            case TownNotes.HIDE_DOWN_GIFT_PANEL:
                if (_DownloadGiftPanel != null)
                {
                    Pool.Recycle(_DownloadGiftPanel.gameObject);
                    _DownloadGiftPanel = null;
                }
                // The player info refresh runs even when no gift panel was open.
                if (_UI != null)
                {
                    _UI.UpdatePlayerInfo();
                }
                break;
            case TownNotes.UPDATE_TOWN_PLAYINFO:
                if (_UI != null)
                {
                    _UI.UpdatePlayerInfo();
                }
                break;
            case TownNotes.FACEBOOK_BIND:
                if (_facebookBind == null)
                {
                    _facebookBind = Pool.GetUI<FacebookBind>("GUI_BindFacebook");
                }
                break;
            case TownNotes.HIDE_FACEBOOK_BIND:
                if (_facebookBind != null)
                {
                    Pool.Recycle(_facebookBind.gameObject);
                    _facebookBind = null;
                }
                break;
            case TownNotes.SHOW_NEW_PRIVATE_CHAT_NOTIFICATION:
                if (_UI != null)
                {
                    // The body must be a bool; it decides whether the new-chat marker is shown.
                    bool show = (bool)notification.Body;
                    _UI.ShowNewPrivateChat(show);
                }
                break;
            case TownNotes.SHOW_PRIVATE_CHAT:
                if (_UI != null)
                {
                    _UI.ShowChat();
                }
                break;
        }
    }
}
