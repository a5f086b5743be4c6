/*
 * Enters the town scene through a one-second black fade each way, and reports loading for as long
 * as the fade runs. On start it logs a player action over HTTP, unloads unused assets and
 * registers TownMediator. Outside the simulator it then hides the selection, login-progress and
 * loading screens and fires a batch of server data requests without waiting for replies. It also
 * tells the SDK helper the game has begun. Disposal removes the mediator again.
 */
using UnityEngine;
using PureMVC.Patterns;
using Config;
using Basic.Managers.Helper;
using Basic.Managers;
using NetProtocol;

public class TownModule : BaseModule
{
    private bool _isLocalGame = true;

    public TownModule() : base(null) { }

    public override float prepareTime
    {
        get
        {
            return 0.9f;
        }    
    }

    public override bool isLoading
    {
        get { return AutoFade.Fading; }
    }

    protected override void _LoadLevel()
    {
        // Fades out over 1 second to black, loads the scene, and fades back in over 1 second.
        AutoFade.LoadLevel( _scene, 1f, 1f, Color.black );
    }

    protected override void _Start()
    {
        HttpHelper.HttpRequest((short)NetProtocol.HttpComType.HTTPSYSTEM,"log_player_action");
        // Unused assets are released before the town UI is created.
        Resources.UnloadUnusedAssets();
        //加载界面
        facade.RegisterMediator( new TownMediator() );

        //模拟器内不触发游戏请求流
        if ( !GameConfig.ISSIMULATOR )
        {
            _AfterEnterTown();
        }
    }

    private void _AfterEnterTown()
    {

		// Sent as a raw string, not a TownNotes constant.
		facade.SendNotification("HIDE_SELECT_PANEL");

        LoginPrepareProgressPanel.Hide();
        _SendProtocols();

        LoadingPanel.HideLoading();
        
        // 游戏开始
        SDKHelper.instance.AfterEnterGame();

        
        if(GameConfig.instance.hasCyronexSDK)
        {
            //如果是我们的客户端，就需要加载这个玩乐SDK
            Cyronex_AndroidSDKHelper.AddCyronexSDK();
        }
    }
    /// <summary>
    /// The first eleven requests are always sent. The guild requests need showGuildLevel.
    /// Activity-chapter and expedition-chapter requests need their own level thresholds and send
    /// one GET_COPY_ACTIVE_DATA_UP per chapter.
    /// </summary>
    private void _SendProtocols()
    {
        // 获取活动列表
        ProtocolManager.instance.SendMessage((int)NetProtocol.TownProtocols.GET_ACTIVITY_BOOT_LIST_UP, null);
        // 获取好友列表
        ProtocolManager.instance.SendMessage((int)NetProtocol.SocialContactsProtocols.FRIEND_LIST_UP, null);
        // 获取buff列表
        ProtocolManager.instance.SendMessage((int)FunctionProtocols.PLAYER_GET_BUFF_UP, null);
        // 获取公告列表
        ProtocolManager.instance.SendMessage((int)SocialContactsProtocols.GET_BULLETIN_ARRAY_UP, null);

        // 获取留言板列表
        ProtocolManager.instance.SendMessage((int)NetProtocol.FunctionProtocols.GET_MESSAGE_BOARD_LIST_UP, null);
        // 获取军团祝福红点
        ProtocolManager.instance.SendMessage((int)NetProtocol.LotteryProtocol.GET_ALL_BLESS_LOG_UP, null);
        // 获取任务列表
        ProtocolManager.instance.SendMessage((int)NetProtocol.TaskProtocol.GET_ACHIEVEMENT_LIST_UP, null);
        // 获取活动列表
        ProtocolManager.Send(Protocol.GET_ACTIVITY_DATA_UP);
        // 请求红点信息
        ProtocolManager.instance.SendMessage((int)SocialContactsProtocols.SOCIAL_POINT_UP, null);
        // 引导副本信息
        ProtocolManager.instance.SendMessage((int)NetProtocol.PlayerProtocols.REQ_GUIDE_ZONE_DATA,null);
        // 请求私聊好友是否有聊天未读信息
        ProtocolManager.instance.SendMessage((int)SocialContactsProtocols.GET_FRIEND_MESSAGE_NO_READ, null);

        // 请求公会数据
        if (PlayerManager.instance.player.playerLevel >= PlayerManager.instance.showGuildLevel)
        {
            ProtocolManager.instance.SendMessage((int)GuildProtocols.GET_MINE_GUILD_DATA_UP, null);
            ProtocolManager.instance.SendMessage((int)BossfightProtocols.GET_GATHER_INFO_UP, null);
        }

        if (PlayerManager.instance.player.playerLevel >= PlayerManager.instance.showActivityBattleLevel)
        {
            // Find must locate a chapter group of type DotaType.Activity for the ForEach to run.
            BookManager.instance.chapters.Find(item => item.type == DotaType.Activity).chapters.ForEach(item =>
            {
                Get_copy_active_dataUp up = new Get_copy_active_dataUp();
                // The activity type is cast to byte, so only its low 8 bits are sent.
                up.type_id = (byte)item.chapter.activityType;
                ProtocolManager.Send(Protocol.GET_COPY_ACTIVE_DATA_UP, up);
            });
        }

        // 请求远征数据
        if (PlayerManager.instance.player.playerLevel >= PlayerManager.instance.showGuildExpeditionLevel)
        {
            // Same per-chapter request as above, using the DotaType.Prediction group.
            BookManager.instance.chapters.Find(item => item.type == DotaType.Prediction).chapters.ForEach(item =>
            {
                Get_copy_active_dataUp up = new Get_copy_active_dataUp();
                up.type_id = (byte)item.chapter.activityType;
                ProtocolManager.Send(Protocol.GET_COPY_ACTIVE_DATA_UP, up);
            });
        }
        
    }
    protected override void _Dispose()
    {
        // Uses the NAME under which TownMediator registered itself.
        facade.RemoveMediator( TownMediator.NAME );
    }
}
