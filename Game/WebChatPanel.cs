/*
 * Runs a chat box with world, guild and private channels in a minimized or maximized view.
 * OnEnable attaches button and guild-removal handlers, and OnDisable detaches them. The first
 * enable also records the input width and position, resumes any running send cooldown and opens on
 * World. Channel buttons call _ShowChat, which resizes the input, toggles buttons and stores the
 * channel on ChatProxy, and then request that channel's data. UpdateNews draws the matching
 * ChatManager list into the active view. Sends are gated by channel, player level and a 10-second
 * cooldown whose start time lives on ChatProxy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Basic.Managers;
using PureMVC.Patterns;
using UnityEngine;
using NetProtocol;

public class WebChatPanel : MonoBehaviour
{
    /// <summary>
    /// Seconds a player must wait between sends. It is compared with whole seconds from TimeManager
    /// and counted one second per step in SpeakSpacing.
    /// </summary>
    private const int SPEAK_SPACING = 10;
    private const int MAX_SEND_NUM = 10;
    /// <summary>
    /// Extra width given to the input background over the label width saved on first enable. With a
    /// saved 300, World gets a 250 label and Guild or Private a 310 label, all on a 380 background.
    /// </summary>
    private const int GUILD_INPUT_WIDTH_OFFSET = 80;
    private const int MAX_CHAT_NUM = 30;

    Layout_WebChatPanel _mLayout;
    /// <summary>
    /// Finds the Layout_WebChatPanel on first use and caches it; every public accessor below reads
    /// its widget through this.
    /// </summary>
    private Layout_WebChatPanel _layout
    {
        get
        {
            if (_mLayout == null)
            {
                _mLayout = GetComponent<Layout_WebChatPanel>();
            }
            return _mLayout;
        }
    }

    public PhalanxTeam _phaMax { get { return _layout.ph; } }
    public UIInput uiInput { get { return _layout.uiInput; } }
    public UISprite inputbg { get { return _layout.inputbg; } }
    public UIButton send { get { return _layout.send; } }
    public UIButton world { get { return _layout.world; } }
    public UIButton guild { get { return _layout.guild; } }
    public UIButton btnPlus { get { return _layout.btnPlus; } }
    public UIButton btnDecrease { get { return _layout.btnDecrease; } }
    public UILabel inputlable { get { return _layout.inputlable; } }
    public UILabel inputChat { get { return _layout.inputChat; } }
    public UISprite imgChatBg { get { return _layout.imgChatBg; } }

    public GameObject objChatBox { get { return _layout.objChatBox; } }

    public GameObject objChatSlide { get { return _layout.objChatSlide; } }

    public Vector3 vec3MoveOffset { get { return _layout.vec3MoveOffset; } }

    public BoxCollider inputBoxCollider { get { return _layout.inputBoxCollider; } }

    public float fSpeakOffset { get { return _layout.fSpeakOffset; } }

    private UIButton _btnPrivate;
    private GameObject _objPrivateChatTargetMax;
    private Vector3 vec3InitPosition;
    private bool bResetPosition = false;
    
    private int _iLastSpeakTime = 0;
    private int _iInputLabelWidth = 0;
    private float _fOpenDelayTime = 0;
    private bool _bOpenFinish = false;

    /// <summary>
    /// Looked up from the facade on every access rather than cached, as is _playerProxy.
    /// </summary>
    private ChatProxy _proxy { get { return Facade.Instance.RetrieveProxy(ChatProxy.NAME) as ChatProxy; } }
    private PlayerProxy _playerProxy { get { return Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy; } }
    
    private GameObject _objMax;
    private UIScrollView _scrollMax { get { return _layout.scroll; } }
    /// <summary>
    /// Set by UpdateNews to the type of entry 0 of the list it last drew.
    /// </summary>
    private int type = (int)Enum_ChatType.World;

    private GameObject _objMin;
    private PhalanxTeam _phaMin;
    private UILabel _txtPrivateChatNameMax;
    private GameObject _objPrivateChatTargetMin;
    private UILabel _txtPrivateChatNameMin;
    private UIScrollView _scrollMin;

    /// <summary>
    /// Cleared by ResetSpeak and set again by SpeakSpacing once iCooldownTime reaches
    /// SPEAK_SPACING. _OnClickSend refuses non-gm messages while it is false.
    /// </summary>
    private bool _bCanSpeak = true;
    private int iCooldownTime = SPEAK_SPACING;
    /// <summary>
    /// Handle of the cooldown coroutine running on Engine.Instance, kept so a new cooldown can stop
    /// the old one.
    /// </summary>
    private Coroutine _speakSpacing;

    private bool isInit = true;

    private int index = -1;
    private float _tipTime = 0;
    private int _tipsDay = 7;

    /// <summary>
    /// Finds the minimized and private-target widgets by child name, then opens in the minimized
    /// view with only the plus button shown.
    /// </summary>
    void Awake()
    {
        //max
        if (_btnPrivate == null) { _btnPrivate = UIUtil.GetChildByName<UIButton>(gameObject, "BtnPrivate"); }
        if (_objMax == null) { _objMax = UIUtil.GetChildByName<Transform>(gameObject, "objMax").gameObject; }
        if (_objPrivateChatTargetMax == null) { _objPrivateChatTargetMax = UIUtil.GetChildByName<Transform>(gameObject, "objPrivateChatTargetMax").gameObject; }
        if (_txtPrivateChatNameMax == null) { _txtPrivateChatNameMax = UIUtil.GetChildByName<UILabel>(gameObject, "txtPrivateChatNameMax"); }

        //min
        if (_objMin == null) { _objMin = UIUtil.GetChildByName<Transform>(gameObject, "objMin").gameObject; }
        if (_phaMin == null) { _phaMin = UIUtil.GetChildByName<PhalanxTeam>(gameObject, "ContainerMin"); }
        if (_objPrivateChatTargetMin == null) { _objPrivateChatTargetMin = UIUtil.GetChildByName<Transform>(gameObject, "objPrivateChatTargetMin").gameObject; }
        if (_txtPrivateChatNameMin == null) { _txtPrivateChatNameMin = UIUtil.GetChildByName<UILabel>(gameObject, "txtPrivateChatNameMin"); }
        if (_scrollMin == null) { _scrollMin = UIUtil.GetChildByName<UIScrollView>(gameObject, "DraggableMin"); }

        btnPlus.gameObject.SetActive(true);
        btnDecrease.gameObject.SetActive(false);
        _objMax.SetActive(false);
        _objMin.SetActive(true);
    }

    void OnEnable()
    {
        EventManager.instance.AddEventListener<System.Action>(GuildManager.instance, GuildManager.GUILD_BE_REMOVED, _OnBeRemoved);
        Pool.GetComponent<UIEventListener>(send).onClick += _OnClickSend;
        Pool.GetComponent<UIEventListener>(world).onClick += _OnClickWorld;
        Pool.GetComponent<UIEventListener>(guild).onClick += _OnClickGuild;
        Pool.GetComponent<UIEventListener>(btnPlus).onClick += _OnClickPlus;
        Pool.GetComponent<UIEventListener>(btnDecrease).onClick += _OnClickDecrease;
        Pool.GetComponent<UIEventListener>(inputChat).onClick += _OnSelect;
        Pool.GetComponent<UIEventListener>(_btnPrivate).onClick += _OnClickPrivate;

        // isInit is cleared at the end of this block, so the block runs on the first enable only.
        if (isInit)
        {
            if (bResetPosition)
            {
                transform.localPosition = vec3InitPosition;
            }
            else
            {
                // The label width saved here is the base for every width _ShowChat sets.
                _iInputLabelWidth = inputlable.width;
                vec3InitPosition = transform.localPosition;
                bResetPosition = true;
            }
            _bOpenFinish = false;

            _phaMax.Reset(0, 1, 0);
            _ShowChat(_proxy.chatType);

            // Seconds since the last send. Under 10, the cooldown resumes with that much already
            // spent, so a send 4 seconds ago leaves 6 seconds of waiting.
            int iTime = (int)TimeManager.instance.GetTimeInterval(_proxy.iLastSpeakTime);
            if (iTime < SPEAK_SPACING)
            {
                ResetSpeak(iTime);
            }
            else
            {
                _bCanSpeak = true;
            }
            // Whatever channel the stored type selected, the panel then switches to World and
            // requests its data.
            _OnClickWorld(null);
            isInit = false;
        }
    }

    /// <summary>
    /// Runs when GuildManager raises GUILD_BE_REMOVED and moves the panel to World.
    /// </summary>
    void _OnBeRemoved()
    {
        _OnClickWorld(gameObject);
    }

    /// <summary>
    /// Switches to the maximized view. isWebChatMax is set first because UpdateNews,
    /// UpdatePrivateChat and _ShowChat read it to pick a view.
    /// </summary>
    void _OnClickPlus(GameObject go)
    {
        _proxy.isWebChatMax = true;
        btnPlus.gameObject.SetActive(false);
        btnDecrease.gameObject.SetActive(true);
        _objMax.SetActive(true);
        _objMin.SetActive(false);
        if (_proxy.chatType == (int)Enum_ChatType.Private)
        {
            _objPrivateChatTargetMax.SetActive(true);
            _objPrivateChatTargetMin.SetActive(false);
            UpdatePrivateChat();
        }

        UpdateNews();
    }

    /// <summary>
    /// Shows the tip templates in turn, wrapping with the modulo: with three templates the picks
    /// are 0, 1, 2, 0. The template list must not be empty, as a length of zero makes the modulo
    /// throw.
    /// </summary>
    void _ShowTips()
    {
        var tpls = TPLManager.instance.tipsTplItems;
        index = (index + 1) % tpls.Length;

        var tpl = tpls[index];
        var news = new Get_msgDown
        {
            name = OTManager.Get(tpl.senderKey),
            content = OTManager.Get(tpl.contentKey)
        };
        // Inserted at index 0 of the world list, which UpdateNews draws as the last grid item. The
        // redraw uses the current channel, so the tip appears at once only while World is shown.
        ChatManager.instance.newsWorld.Insert(0, news);

        UpdateNews();
    }

    void _OnClickDecrease(GameObject go)
    {
        _proxy.isWebChatMax = false;
        btnPlus.gameObject.SetActive(true);
        btnDecrease.gameObject.SetActive(false);
        _objMax.SetActive(false);
        _objMin.SetActive(true);
        if (_proxy.chatType == (int)Enum_ChatType.Private)
        {
            _objPrivateChatTargetMax.SetActive(false);
            _objPrivateChatTargetMin.SetActive(true);
            UpdatePrivateChat();
        }

        UpdateNews();
    }

    /// <summary>
    /// Non-gm text needs to be non-null and outside the cooldown, and empty text is dropped
    /// silently. World messages also need the world chat level. The checks read inputlable.text,
    /// while the message sent is uiInput.value.
    /// </summary>
    void _OnClickSend(GameObject go)
    {
        if (inputlable.text != null && _bCanSpeak == true && !inputlable.text.StartsWith("gm"))
        {
            if (string.IsNullOrEmpty(inputlable.text))
            {
                return;
            }
            if (_proxy.chatType == (int)Enum_ChatType.World)
            {
                //不是GM执行
                if (PlayerManager.me.playerLevel < PlayerManager.instance.worldChatLevel)
                {
                    Hint.Show(OTManager.Get("chat_level_no_enough",PlayerManager.instance.worldChatLevel.ToString()));
                    return;
                }
                // The first argument is 1 in every send here. The third is the private target's
                // playerId in the private send and 0 in every other one.
                _proxy.SendNews(1, uiInput.value, 0);
                uiInput.value = string.Empty;
                ResetSpeak();
                return;
            }
            if (_proxy.chatType == (int)Enum_ChatType.Private)
            {
                if (_proxy.privateChatTarget == null)
                {
                    Hint.Show(OTManager.Get("chat_please_select_private_chat_target"));
                }
                else
                {
                    _proxy.SendNews(1, uiInput.value, _proxy.privateChatTarget.playerId);
                }
            }
            else
            {
                _proxy.SendNews(1, uiInput.value, 0);
            }
            uiInput.value = string.Empty;
            ResetSpeak();
        }
        else if (inputlable.text.StartsWith("gm"))
        {
            if (_playerProxy.serverMode == (int)ServerMode.Trial)
            {
                _proxy.SendNews(1, uiInput.value, 0);
                uiInput.value = string.Empty;
            }
            else
            {
                //GM执行
                if (PlayerManager.me.playerLevel < PlayerManager.instance.worldChatLevel)
                {
                    Hint.Show(OTManager.Get("chat_level_no_enough", PlayerManager.instance.worldChatLevel.ToString()));
                    return;
                }
                _proxy.SendNews(1, uiInput.value, 0);
                uiInput.value = string.Empty;
                ResetSpeak();
            }
        }
        else
        {
            // Reached only for non-gm text while the cooldown is running.
            Hint.Show(OTManager.Get("chat_cooldown"));
        }
    }

    /// <summary>
    /// Blocks sending and starts a SPEAK_SPACING cooldown. spacingTime is the part of the cooldown
    /// already spent, and it is 0 for a fresh send.
    /// </summary>
    void ResetSpeak(int spacingTime = 0)
    {
        _bCanSpeak = false;
        // The last send was spacingTime seconds ago.
        _proxy.iLastSpeakTime = (int)TimeManager.instance.GetTimeInterval(0) - spacingTime;
        iCooldownTime = spacingTime;
        // Started on Engine.Instance, so the cooldown keeps counting even after this panel is
        // disabled; an earlier cooldown's count stops, so only one counts.
        if (_speakSpacing != null)
        {
            Engine.Instance.StopCoroutine(_speakSpacing);
        }
        _speakSpacing = Engine.Instance.StartCoroutine(SpeakSpacing());
    }

    /// <summary>
    /// Counts iCooldownTime up by one each second until it reaches SPEAK_SPACING. From 0 that takes
    /// 10 waits and from 7 it takes 3; from 10 or more there is no wait and sending is re-enabled
    /// at once.
    /// </summary>
    IEnumerator SpeakSpacing()
    {
        while (iCooldownTime < SPEAK_SPACING)
        {
            ++iCooldownTime;
            yield return new WaitForSeconds(1f);
        }
        _bCanSpeak = true;
    }

    /// <summary>
    /// Each channel button shows its channel and then requests that channel's data. The request is
    /// made even when _ShowChat refuses Guild.
    /// </summary>
    void _OnClickGuild(GameObject go)
    {
        _ShowChat((int)Enum_ChatType.Guild);
        _proxy.GetChatData((int)Enum_ChatType.Guild);
    }
    void _OnClickWorld(GameObject go)
    {
        _ShowChat((int)Enum_ChatType.World);
        _proxy.GetChatData((int)Enum_ChatType.World);
    }
    void _OnClickPrivate(GameObject go)
    {
        _ShowChat((int)Enum_ChatType.Private);
        _proxy.GetChatData((int)Enum_ChatType.Private);
    }

    /// <summary>
    /// Records the channel on the proxy once shown; without a guild, the hint shows and the
    /// channel stays as it was.
    /// </summary>
    void _ShowChat(int type)
    {
        switch (type)
        {
            case (int)Enum_ChatType.World:
                _objPrivateChatTargetMax.SetActive(false);
                _objPrivateChatTargetMin.SetActive(false);
                // World's label is 50 narrower than the saved width, while its background is
                // GUILD_INPUT_WIDTH_OFFSET wider. The collider takes the background's width and
                // keeps its own height.
                inputlable.width = _iInputLabelWidth - 50;
                inputbg.width = _iInputLabelWidth + GUILD_INPUT_WIDTH_OFFSET;
                inputBoxCollider.size = new Vector2(inputbg.width, inputBoxCollider.size.y);
                world.isEnabled = false;
                guild.isEnabled = true;
                _btnPrivate.isEnabled = true;
                break;
            case (int)Enum_ChatType.Guild:
                if (!GuildManager.instance.isHaveGuild)
                {
                    Hint.Show(OTManager.Get("chat_not_join_guild_notice"), 110);
                    return;
                }
                _objPrivateChatTargetMax.SetActive(false);
                _objPrivateChatTargetMin.SetActive(false);
                // Guild and Private share these sizes: the label is 10 wider than the saved width
                // (80 minus 70) and the background is 80 wider.
                inputlable.width = _iInputLabelWidth + GUILD_INPUT_WIDTH_OFFSET - 70;
                inputbg.width = _iInputLabelWidth + GUILD_INPUT_WIDTH_OFFSET;
                inputBoxCollider.size = new Vector2(inputbg.width, inputBoxCollider.size.y);
                world.isEnabled = true;
                guild.isEnabled = false;
                _btnPrivate.isEnabled = true;
                break;
            case (int)Enum_ChatType.Private:
                // The private target label is shown in whichever view isWebChatMax selects, and
                // UpdatePrivateChat refreshes its text.
                HasNewPrivateChat(false);
                if (_proxy.isWebChatMax)
                {
                    _objPrivateChatTargetMax.SetActive(true);
                    _objPrivateChatTargetMin.SetActive(false);
                }
                else
                {
                    _objPrivateChatTargetMax.SetActive(false);
                    _objPrivateChatTargetMin.SetActive(true);
                }
                UpdatePrivateChat();
                inputlable.width = _iInputLabelWidth + GUILD_INPUT_WIDTH_OFFSET - 70;
                inputbg.width = _iInputLabelWidth + GUILD_INPUT_WIDTH_OFFSET;
                inputBoxCollider.size = new Vector2(inputbg.width, inputBoxCollider.size.y);
                world.isEnabled = true;
                guild.isEnabled = true;
                _btnPrivate.isEnabled = false;
                break;
        }
        _proxy.chatType = type;
    }

    /// <summary>
    /// Draws the current channel's ChatManager list into the grid of the active view. An unknown
    /// channel returns before either view is touched.
    /// </summary>
    public void UpdateNews()
    {
        List<Get_msgDown> ls;
        switch (_proxy.chatType)
        {
            case ((int)Enum_ChatType.Guild):
                ls = ChatManager.instance.newsGuild;
                break;
            case ((int)Enum_ChatType.World):
                ls = ChatManager.instance.newsWorld;
                break;
            case ((int)Enum_ChatType.Private):
                ls = ChatManager.instance.newsPrivate;
                break;
            default:
                return;
        }

        PhalanxTeam phalanxteam = _proxy.isWebChatMax ? _phaMax : _phaMin;
        if (ls.Count > 0)
        {
            // Items are filled in reverse, with item i taking entry Count-1-i: with three entries,
            // item 0 shows entry 2 and item 2 shows entry 0.
            phalanxteam.Reset(MAX_CHAT_NUM, 1, ls.Count);
            type = ls[0].type;
            for (int i = 0; i < phalanxteam.items.Count; i++)
            {
                Pool.GetComponent<NewsItem>(phalanxteam.items[i]).data = ls[ls.Count - i - 1];
                // Each later item is placed under the one before it, lowered by that item's
                // content height and raised by fSpeakOffset. A previous y of -40, a height of 60
                // and an offset of 10 give -90.
                if (i > 0)
                {
                    phalanxteam.items[i].transform.localPosition = new Vector3(phalanxteam.items[i].transform.localPosition.x, phalanxteam.items[i - 1].transform.localPosition.y - Pool.GetComponent<NewsItem>(phalanxteam.items[i - 1]).content.height + fSpeakOffset, 0);
                }
            }
        }
        else
        {
            phalanxteam.Reset(0, 1, 0);
        }
        _scrollMax.ResetPositionToBottom();
        _scrollMin.ResetPositionToBottom();

    }

    /// <summary>
    /// Writes the private target's name, or a prompt when none is chosen, into the label of the
    /// selected view only.
    /// </summary>
    public void UpdatePrivateChat()
    {
        if (_proxy.isWebChatMax)
        {
            _txtPrivateChatNameMax.text = _proxy.privateChatTarget != null ?
                _proxy.privateChatTarget.playerName : OTManager.Get("chat_please_select_private_chat_target");
        }
        else
        {
            _txtPrivateChatNameMin.text = _proxy.privateChatTarget != null ?
                _proxy.privateChatTarget.playerName : OTManager.Get("chat_please_select_private_chat_target");
        }
    }

    /// <summary>
    /// Tween duration scales with distance, and a move of exactly vec3MoveOffset.x takes 0.2
    /// seconds. With an offset of 400, a move of 200 takes 0.1 seconds.
    /// </summary>
    void OnClickMove(GameObject go, Vector3 v)
    {
        _fOpenDelayTime = Mathf.Abs(go.transform.localPosition.x - v.x) / vec3MoveOffset.x * 0.2f;
        TweenPosition.Begin(go, _fOpenDelayTime, v);
    }

    void _OnSelect(GameObject go)
    {
        InputPanel.Show(inputChat);
    }

    /// <summary>
    /// Reapplies the current view so the private target label appears in it, then switches to
    /// Private.
    /// </summary>
    public void StartPrivateChat()
    {
        if (_proxy.isWebChatMax)
        {
            _OnClickPlus(null);
        }
        else
        {
            _OnClickDecrease(null);
        }
        _OnClickPrivate(null);
    }

    public void HasNewPrivateChat(bool show)
    {

    }

    /// <summary>
    /// Detaches everything OnEnable attached, so enabling the panel again does not add the handlers
    /// twice.
    /// </summary>
    void OnDisable()
    {
        EventManager.instance.RemoveEventListener<System.Action>(GuildManager.instance, GuildManager.GUILD_BE_REMOVED, _OnBeRemoved);
        Pool.GetComponent<UIEventListener>(send).onClick -= _OnClickSend;
        Pool.GetComponent<UIEventListener>(world).onClick -= _OnClickWorld;
        Pool.GetComponent<UIEventListener>(guild).onClick -= _OnClickGuild;
        Pool.GetComponent<UIEventListener>(btnPlus).onClick -= _OnClickPlus;
        Pool.GetComponent<UIEventListener>(btnDecrease).onClick -= _OnClickDecrease;
        Pool.GetComponent<UIEventListener>(inputChat).onClick -= _OnSelect;
        Pool.GetComponent<UIEventListener>(_btnPrivate).onClick -= _OnClickPrivate;
    }
    
    /// <summary>
    /// Set for half a second after an Enter send. GetKey is true on every frame the key is held, so
    /// a held Enter makes at most one send attempt per 0.5 seconds.
    /// </summary>
    private bool doubleClick = false;
    IEnumerator ResetTime()
    {
        yield return new WaitForSeconds(0.5f);
        doubleClick = false;
    }

    void Update()
    {
        if (Input.GetKey(KeyCode.Return) && !doubleClick)
        {
            if (send != null)
            {
                doubleClick = true;
                _OnClickSend(send.gameObject);
                StartCoroutine(ResetTime());
            }
        }
    }
}
