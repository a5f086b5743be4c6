/*
 * Runs the town screen's menu buttons, red-dot markers and sound toggle on top of TownUIBase's
 * state stack. _Init hooks the click handlers and an activity-update listener, refreshes the
 * markers, runs the base init, and then matches the sound sprite and effects to the music setting;
 * _Dispose unhooks the same handlers. Buttons open panels by sending facade notifications.
 * PushState saves the horn's visibility before the first state and pushes a depth and the state.
 * _UpdateState then refreshes markers and sound and shows or hides the chat, bottom bar, hero and
 * horn for the top state.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using System;
using Basic.Managers;

public class WebTownUI : TownUIBase
{
    /// <summary>
    /// Sprite names shown on the sound button for off and on.
    /// </summary>
    private const string SOUND_CLOSE = "playerinfo_button_sound_off_1";
    private const string SOUND_OPEN = "playerinfo_button_sound_on_1";
    Layout_WebTownUI _mLayout;
    /// <summary>
    /// Finds the Layout_WebTownUI on first use and caches it for every accessor below.
    /// </summary>
    private Layout_WebTownUI _layout
    {
        get
        {
            if (_mLayout == null)
            {
                _mLayout = GetComponent<Layout_WebTownUI>();
            }
            return _mLayout;
        }
    }

    public UISprite m_spSound { get { return _layout.m_spSound; } }
    
    public UIButton btnHero { get { return _layout.btnHero; } }

    public UIButton btnBackPack { get { return _layout.btnBackPack; } }
    public UIButton btnActivity { get { return _layout.btnActivity; } }
    public UIButton btnMail { get { return _layout.btnMail; } }
    public UIButton btnTask { get { return _layout.btnTask; } }
    
    public GameObject goShowActivity { get { return _layout.goShowActivity; } }
    public GameObject goShowHero { get { return _layout.goShowHero; } }
    public GameObject goShowTask { get { return _layout.goShowTask; } }
    public GameObject goShowSign { get { return _layout.goShowSign; } }
    
    public UIButton btnSound { get { return _layout.btnSound; } }
    public UIButton btnSystemSeting { get { return _layout.btnSystemSeting; } }

    public GameObject bottom { get { return _layout.bottom; } }
    public GameObject chat { get { return _layout.chat; } }
    public GameObject activityShow { get { return _layout.activityShow; } }
    
    /// <summary>
    /// Wanted sound state. UpdateAudioInformation applies it to both music and effects, and
    /// UpdateSoundState reloads it from GamePrefs.
    /// </summary>
    private bool m_bOpenSound;

    protected override void _Init()
    {
        Pool.GetComponent<UIEventListener>(btnHero).onClick += _OnBtnHeroClick;
        Pool.GetComponent<UIEventListener>(btnBackPack).onClick += _OnBtnBackPackClick;
        Pool.GetComponent<UIEventListener>(btnActivity).onClick += _OnBtnActivityClick;
        Pool.GetComponent<UIEventListener>(btnTask).onClick += _OnBtnTaskClick;

        Pool.GetComponent<UIEventListener>(btnSound).onClick += _OnBtnSoundClick;
        Pool.GetComponent<UIEventListener>(btnSystemSeting).onClick += _OnSystemSettingClick;
        Pool.GetComponent<UIEventListener>(btnMail).onClick += _OnClickBtnMail;
        Pool.GetComponent<WebChatPanel>(chat);
        EventManager.AddListener<System.Action>(NewActivityManager.instance, NewActivityManager.EVENT_UPDATE_NEW_ACTIVITY, _OnActivityUpdate);

        UpdateRedDots();
        base._Init();

        // Seeded from the music setting, with effects switched to match so both start in the same
        // state.
        m_bOpenSound = global::Audio.musicActive;
        if (global::Audio.musicActive)
        {
            m_spSound.spriteName = SOUND_OPEN;
            global::Audio.sfxActive = true;
        }
        else
        {
            m_spSound.spriteName = SOUND_CLOSE;
            global::Audio.sfxActive = false;
        }
    }

    protected override void _Dispose()
    {
        Pool.GetComponent<UIEventListener>(btnHero).onClick -= _OnBtnHeroClick;
        Pool.GetComponent<UIEventListener>(btnBackPack).onClick -= _OnBtnBackPackClick;
        Pool.GetComponent<UIEventListener>(btnActivity).onClick -= _OnBtnActivityClick;
        Pool.GetComponent<UIEventListener>(btnTask).onClick -= _OnBtnTaskClick;
        Pool.GetComponent<UIEventListener>(btnSound).onClick -= _OnBtnSoundClick;
        Pool.GetComponent<UIEventListener>(btnSystemSeting).onClick -= _OnSystemSettingClick;
        Pool.GetComponent<UIEventListener>(btnMail).onClick -= _OnClickBtnMail;

        EventManager.RemoveListener<System.Action>(NewActivityManager.instance, NewActivityManager.EVENT_UPDATE_NEW_ACTIVITY, _OnActivityUpdate);
        base._Dispose();
    }

    /// <summary>
    /// Shows the activity marker only while some activity can be claimed.
    /// </summary>
    private void _OnActivityUpdate()
    {
        activityShow.gameObject.SetActive(NewActivityManager.instance.IsAnyActivityCanClaim());
    }

    public override void PushState(State state)
    {
        Log.Debug("--------push townui state--->" + state);
        // With no state pushed yet, the horn's own visibility is saved so it can be restored once
        // the stack is empty again.
        if (_states.Count <= 0)
        {
            _bHornState = horn.activeSelf;
        }

        _depths.Add(AdjustPanelDepth());
        _states.Add(state);

        _UpdateState();
    }

    protected override void _UpdateState()
    {
        UpdateRedDots();
        // Every state change reloads the wanted state from the "music_active" key before applying
        // it; a missing key counts as on.
        UpdateSoundState();
        UpdateAudioInformation();
        if (_states.Count > 0)
        {
            // Only the top state is applied. Both listed states hide the same objects, and any
            // other state leaves them as they are.
            switch (_states[_states.Count - 1])
            {
                case State.Bar_Menu_DisableTask:
                    center.SetActive(true);
                    bottom.gameObject.SetActive(false);
                    chat.gameObject.SetActive(false);
                    heroObject.gameObject.SetActive(false);
                    horn.SetActive(false);
                    break;
                case State.Bar_DisableMenu:
                    center.SetActive(true);
                    bottom.gameObject.SetActive(false);
                    chat.gameObject.SetActive(false);
                    heroObject.gameObject.SetActive(false);
                    horn.SetActive(false);
                    break;
            }
        }
        else
        {
            center.SetActive(true);
            goRight.SetActive(true);
            // The saved horn visibility is restored only when the depth list is empty too.
            if (_depths.Count <= 0)
            {
                horn.SetActive(_bHornState);
            }
            heroObject.gameObject.SetActive(true);
            bottom.gameObject.SetActive(true);
            chat.gameObject.SetActive(true);
        }

    }

    void _OnSystemSettingClick(GameObject go)
    {
        Audio.PlayClickOk();
        Facade.Instance.SendNotification("SHOW_SYSTEM_SETING");
    }

    /// <summary>
    /// Flips the wanted state and applies it at once to the sprite, music and effects.
    /// </summary>
    void _OnBtnSoundClick(GameObject go)
    {
        m_bOpenSound = !m_bOpenSound;
        UpdateAudioInformation();
    }

    /// <summary>
    /// Hides the right bar, hero panel and backpack, then opens the task panel on its main tab; the
    /// activity button does the same but opens the activity tab.
    /// </summary>
    void _OnBtnTaskClick(GameObject go)
    {
        Audio.PlayClickOk();
        Facade.Instance.SendNotification("HIDE_TOWNUI_RIGHT_BAR");
        Facade.Instance.SendNotification("HIDE_HERO_PANEL");
        Facade.Instance.SendNotification("HIDE_BACKPACK");
        Facade.Instance.SendNotification("SHOW_TASK_PANEL", (int)Layout_TaskPanel.ClassifyIndex.TASK_MAIN);
    }

    void _OnBtnActivityClick(GameObject go)
    {
        Audio.PlayClickOk();
        Facade.Instance.SendNotification("HIDE_TOWNUI_RIGHT_BAR");
        Facade.Instance.SendNotification("HIDE_HERO_PANEL");
        Facade.Instance.SendNotification("HIDE_BACKPACK");
        Facade.Instance.SendNotification("SHOW_TASK_PANEL", (int)Layout_TaskPanel.ClassifyIndex.TASK_ACTIVITY);
    }

    /// <summary>
    /// The backpack and hero buttons each hide the right bar and the other panel before showing
    /// their own.
    /// </summary>
    void _OnBtnBackPackClick(GameObject go)
    {
        Audio.PlayClickOk();
        Facade.Instance.SendNotification("HIDE_TOWNUI_RIGHT_BAR");
        Facade.Instance.SendNotification("HIDE_HERO_PANEL");
        Facade.Instance.SendNotification("SHOW_BACKPACK");
    }

    void _OnBtnHeroClick(GameObject go)
    {
        Audio.PlayClickOk();
        Facade.Instance.SendNotification("HIDE_TOWNUI_RIGHT_BAR");
        Facade.Instance.SendNotification("HIDE_BACKPACK");
        Facade.Instance.SendNotification("SHOW_HERO_PANEL");
    }

    void UpdateAudioInformation()
    {
        if (m_bOpenSound)
        {
            m_spSound.spriteName = SOUND_OPEN;
            Audio.musicActive = true;
            Audio.sfxActive = true;
        }
        else
        {
            m_spSound.spriteName = SOUND_CLOSE;
            Audio.musicActive = false;
            Audio.sfxActive = false;
        }
    }

    /// <summary>
    /// A stored value of 1 means on and any other value means off.
    /// </summary>
    void UpdateSoundState()
    {
        if (GamePrefs.HasKey("music_active"))
        {
            if (GamePrefs.GetInt("music_active") == 1)
            {
                m_bOpenSound = true;
            }
            else
            {
                m_bOpenSound = false;
            }
        }
        else
        {
            m_bOpenSound = true;
        }
    }

    /// <summary>
    /// Sets each marker straight from its manager's check, so a marker hides on the first refresh
    /// after its check turns false.
    /// </summary>
    public void UpdateRedDots()
    {
        bool activity = TaskManager.instance.CanActivityOperate();
        bool task = TaskManager.instance.CanTaskOperate();
        bool hero = HeroManager.instance.CanOperate();
        bool sign = SignInManager.instance.isOperate;

        goShowActivity.gameObject.SetActive(activity);
        goShowTask.gameObject.SetActive(task);
        goShowHero.gameObject.SetActive(hero);
        goShowSign.gameObject.SetActive(sign);
    }

    public void ShowNewPrivateChat(bool show)
    {
    }


    void _OnClickBtnMail(GameObject go)
    {
        Audio.PlayClickOk();
        Facade.Instance.SendNotification("SHOW_MAIL_PANEL");
    }
}
