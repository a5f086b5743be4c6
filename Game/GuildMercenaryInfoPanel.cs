/*
 * Shows one guild mercenary in a popup: the owning player's name, icon, level and frame, and the
 * hero's stars, type, name, power, level, experience, six equipment slots and a rendered model.
 * _Init finds every widget by child name under "heroInfoItem" and wires the click handlers.
 * UpdateHeroDetailedInfoItem must run after that, because it fills those widgets from a server
 * detail message and caches the hero in _heroData. The detail, skill and atlas buttons act as
 * three mutually exclusive toggles that ask other panels, through PureMVC notifications carrying
 * _heroData, to show or hide. Clicking the model plays a random animation and ignores further
 * clicks until it ends.
 */
using UnityEngine;
using System.Collections.Generic;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using Basic.Managers;
public class GuildMercenaryInfoPanel : Panel
{
    private const string CHOOSE_SPRITE_NAME = "xinzenganniu2";
    private const string NO_CHOOSE_SPRITE_NAME = "xinzenganniu";
    private const int MAX_GRADE = 10;
    private const int MAX_STAR = 5;
    public const int COSTOFEVOLUTION = 100000;
    /// <summary>
    /// Filled in order star1 to star5, so index i is star i+1 and the star loop in
    /// UpdateHeroDetailedInfoItem lights them from the left.
    /// </summary>
    public List<UISprite> pngStarList = new List<UISprite>();

    /// <summary>
    /// These three lists run in parallel: index i of each belongs to equipment slot "equip{i+1}"
    /// and matches _heroData.equips[i].
    /// </summary>
    public List<UIButton> btnEquipment = new List<UIButton>();
    public List<UISprite> pngEquipmentGrade = new List<UISprite>();
    public List<Phalanx> pngEquipStars = new List<Phalanx>();

    public Color canEquip = new Color(121, 255, 88, 255);
    public Color hasEquip = new Color(255, 238, 225, 255);
    public Color canForge = new Color(121, 255, 88, 255);
    public Color noEquip = new Color(255, 238, 225, 255);

    public float moveTime = 2.5f;
    /// <summary>
    /// Each toggle flag is true when the next click on its button will show its panel, and false
    /// while that panel is the selected one.
    /// </summary>
    private bool _isDetail = true;
    private bool _isSkill = true;
    private bool _isAtlas = true;

    private UIButton _btnClose;
    public UISprite pngHeroType;
    public UILabel txtHeroName;
    public UISprite heroNameFrame;
    public UILabel txtFightPower;
    public UILabel txtLevel;
    public UILabel txtExperience;
    public UILabel txtPlayerLevel;
    public UILabel txtPlayerName;
    public UISprite imgPlayerIcon;
    public UISprite imgPlayerFrame;
    public UIButton btnDetail;
    public UIButton btnSkillUp;
    public UIButton btnAtlas;
    public Component goHeroAnimationHeroPos;
    /// <summary>
    /// Replaced on every UpdateHeroDetailedInfoItem call and sent as the payload of the show
    /// notifications, so those panels get whichever hero was loaded last.
    /// </summary>
    private HeroData _heroData;

    GameObject _goFx;
    /// <summary>
    /// Kept as a field but only used within a single loop pass, holding the current slot's
    /// enchanting level.
    /// </summary>
    private int _equipEnchantingLevel = 0;
    private UITexture _texture;
    private HeroAnimationCamera _heroWatcher;


    protected override void _PreStart()
    {
        this.isPopup = true;
        hasMask = true;
    }

    protected override void _Init()
    {
        _InitReference();
        _InitListener();
    }

    private void _InitReference()
    {
        _btnClose = UIUtil.GetChildByName<UIButton>(gameObject, "btnClose");

        Component hero = UIUtil.GetChildByName<Component>(gameObject, "heroInfoItem");

        Component star = UIUtil.GetChildByName<Component>(hero.gameObject, "star");
        pngStarList.Add(UIUtil.GetChildByName<UISprite>(star.gameObject, "star1"));
        pngStarList.Add(UIUtil.GetChildByName<UISprite>(star.gameObject, "star2"));
        pngStarList.Add(UIUtil.GetChildByName<UISprite>(star.gameObject, "star3"));
        pngStarList.Add(UIUtil.GetChildByName<UISprite>(star.gameObject, "star4"));
        pngStarList.Add(UIUtil.GetChildByName<UISprite>(star.gameObject, "star5"));


        pngHeroType = UIUtil.GetChildByName<UISprite>(hero.gameObject, "type");
        txtHeroName = UIUtil.GetChildByName<UILabel>(hero.gameObject, "heroName");
        heroNameFrame = UIUtil.GetChildByName<UISprite>(txtHeroName.gameObject, "heroNameFrame");
        // The six slot blocks below must stay in this order, since the update loop pairs list
        // index i with the hero's equips[i].
        UIButton button = UIUtil.GetChildByName<UIButton>(hero.gameObject, "equip1");
        btnEquipment.Add(button);
        pngEquipmentGrade.Add(UIUtil.GetChildByName<UISprite>(button.gameObject, "bg"));
        pngEquipStars.Add(UIUtil.GetChildByName<Phalanx>(button.gameObject, "Stars"));

        button = UIUtil.GetChildByName<UIButton>(hero.gameObject, "equip2");
        btnEquipment.Add(button);
        pngEquipmentGrade.Add(UIUtil.GetChildByName<UISprite>(button.gameObject, "bg"));
        pngEquipStars.Add(UIUtil.GetChildByName<Phalanx>(button.gameObject, "Stars"));

        button = UIUtil.GetChildByName<UIButton>(hero.gameObject, "equip3");
        btnEquipment.Add(button);
        pngEquipmentGrade.Add(UIUtil.GetChildByName<UISprite>(button.gameObject, "bg"));
        pngEquipStars.Add(UIUtil.GetChildByName<Phalanx>(button.gameObject, "Stars"));

        button = UIUtil.GetChildByName<UIButton>(hero.gameObject, "equip4");
        btnEquipment.Add(button);
        pngEquipmentGrade.Add(UIUtil.GetChildByName<UISprite>(button.gameObject, "bg"));
        pngEquipStars.Add(UIUtil.GetChildByName<Phalanx>(button.gameObject, "Stars"));

        button = UIUtil.GetChildByName<UIButton>(hero.gameObject, "equip5");
        btnEquipment.Add(button);
        pngEquipmentGrade.Add(UIUtil.GetChildByName<UISprite>(button.gameObject, "bg"));
        pngEquipStars.Add(UIUtil.GetChildByName<Phalanx>(button.gameObject, "Stars"));

        button = UIUtil.GetChildByName<UIButton>(hero.gameObject, "equip6");
        btnEquipment.Add(button);
        pngEquipmentGrade.Add(UIUtil.GetChildByName<UISprite>(button.gameObject, "bg"));
        pngEquipStars.Add(UIUtil.GetChildByName<Phalanx>(button.gameObject, "Stars"));

        btnDetail = UIUtil.GetChildByName<UIButton>(hero.gameObject, "btnDetailInfo");
        btnSkillUp = UIUtil.GetChildByName<UIButton>(hero.gameObject, "btnSkillUp");
        btnAtlas = UIUtil.GetChildByName<UIButton>(hero.gameObject, "btnAtlas");

        Component view = UIUtil.GetChildByName<Component>(hero.gameObject, "desc");
        txtLevel = UIUtil.GetChildByName<UILabel>(view.gameObject, "txtLevel");
        txtFightPower = UIUtil.GetChildByName<UILabel>(view.gameObject, "txtPower");
        txtExperience = UIUtil.GetChildByName<UILabel>(view.gameObject, "txtExp");
        txtPlayerLevel = UIUtil.GetChildByName<UILabel>(view.gameObject, "txtPlayerLevel", true);
        txtPlayerName = UIUtil.GetChildByName<UILabel>(view.gameObject, "txtPlayerName", true);
        imgPlayerIcon = UIUtil.GetChildByName<UISprite>(view.gameObject, "playerIcon", true);
        imgPlayerFrame = UIUtil.GetChildByName<UISprite>(view.gameObject, "playerFrame", true);

        // The hero icon object is both the click target for animations and the UITexture that
        // displays the model camera's output.
        goHeroAnimationHeroPos = UIUtil.GetChildByName<Component>(hero.gameObject, "heroIcon");
        _texture = goHeroAnimationHeroPos.GetComponent<UITexture>();
        // The model viewer sits on the "HeroAnimation" child of that texture; its camera's render
        // target is what the texture shows.
        _heroWatcher = Pool.GetComponent<HeroAnimationCamera>(UIUtil.GetChildByName<Transform>(_texture.gameObject, "HeroAnimation"));
    }

    private void _InitListener()
    {
        Pool.GetComponent<UIEventListener>(btnDetail).onClick += _OnDetailClick;
        Pool.GetComponent<UIEventListener>(btnSkillUp).onClick += _OnSkillUpClick;
        Pool.GetComponent<UIEventListener>(goHeroAnimationHeroPos).onClick += _OnHeroClick;
        Pool.GetComponent<UIEventListener>(btnAtlas).onClick += _OnClickAtlas;
        Pool.GetComponent<UIEventListener>(_btnClose).onClick += _OnClickClose;
    }

    /// <summary>
    /// Removes exactly the handlers added in _InitListener. Any handler added there needs a
    /// matching removal here, or it stays attached to the pooled listener.
    /// </summary>
    protected override void _Dispose()
    {
        Pool.GetComponent<UIEventListener>(btnDetail).onClick -= _OnDetailClick;
        Pool.GetComponent<UIEventListener>(btnSkillUp).onClick -= _OnSkillUpClick;

        Pool.GetComponent<UIEventListener>(goHeroAnimationHeroPos).onClick -= _OnHeroClick;
        Pool.GetComponent<UIEventListener>(btnAtlas).onClick -= _OnClickAtlas;
        Pool.GetComponent<UIEventListener>(_btnClose).onClick -= _OnClickClose;
        _texture = null;
    }

    public void UpdateHeroDetailedInfoItem(NetProtocol.GuildMercenaryDetailInfoDown mercenaryDetail)
    {
        txtPlayerName.text = mercenaryDetail.playerName;
        // The numeric icon id is used directly as the sprite name.
        imgPlayerIcon.spriteName = mercenaryDetail.playerIcon.ToString();
        txtPlayerLevel.text = mercenaryDetail.playerLevel.ToString();
        imgPlayerFrame.spriteName = ItemManager.instance.GetGoodsEntity(mercenaryDetail.playerFrame).icon;
        _heroData = HeroManager.instance.UpdateData(mercenaryDetail.heroInfo);

        this._texture.gameObject.SetActive(true);
        // Points the UI texture at the viewer camera's render target so the model it creates next
        // shows up in the panel.
        this._texture.mainTexture = this._heroWatcher.heroCamera.targetTexture;
        this._heroWatcher.CreateAnimationHero(_heroData.tplID);

        // The fixed count matches the six slot widgets found in _InitReference; each hero is
        // expected to carry at least six equips.
        for (int i = 0; i < 6; i++)
        {
            // The template is chosen by the hero's current gradeIndex within the slot's
            // baseEquipID array, so the same slot shows a different item as the grade changes.
            EquipTplItem equip = HeroManager.instance.GetEquipTpl(_heroData.equips[i].baseEquipID[_heroData.dynamicData.gradeIndex]);
            UIUtil.SetButtonSpriteName(btnEquipment[i], equip.icon.ToString());
            if (_heroData.equips[i].dynamicData.isEnabled)
            {
                UIUtil.SetButtonColor(btnEquipment[i], Color.white);
                pngEquipmentGrade[i].spriteName = ItemManager.instance.GetGradeFrame(equip.gradeColor);

                _equipEnchantingLevel = EnchantingManager.instance.GetEnchantingLevel(_heroData.equips[i].dynamicData.enchantExp, equip.gradeColor);

                // The star row appears only when the slot has any enchant experience; a slot with
                // none hides it instead of showing zero stars.
                if (_heroData.equips[i].dynamicData.enchantExp > 0)
                {
                    pngEquipStars[i].gameObject.SetActive(true);
                    pngEquipStars[i].Reset(_equipEnchantingLevel, 1, _equipEnchantingLevel);
                }
                else
                {
                    pngEquipStars[i].gameObject.SetActive(false);
                }
            }
            else
            {
                // A slot that is not enabled shows the item icon grayed, with the grade frame for
                // grade 1 and no stars.
                pngEquipStars[i].gameObject.SetActive(false);

                pngEquipmentGrade[i].spriteName = ItemManager.instance.GetGradeFrame(1);
                UIUtil.SetButtonColor(btnEquipment[i], UIUtil.GrayColor);
            }
            // Every slot button is left non-interactive, so clicking equipment here does nothing.
            btnEquipment[i].isEnabled = false;
        }
        for (int i = 0; i < pngStarList.Count; i++)
        {
            // Lights stars from the left: with star 3, indices 0 to 2 get "StarFull" and 3 and 4
            // get "StarEmpty".
            pngStarList[i].spriteName = i < _heroData.dynamicData.star ? "StarFull" : "StarEmpty";
        }

        // A type outside these three cases leaves the sprite from the previous update unchanged.
        switch (_heroData.type)
        {
            case HeroType.AGILITY: //敏捷
                pngHeroType.spriteName = "Agility";
                break;
            case HeroType.INTELLIGENCE: //智慧
                pngHeroType.spriteName = "Intelligence";
                break;
            case HeroType.STRENGTH://力量
                pngHeroType.spriteName = "Strength";
                break;
        }

        txtHeroName.text = _heroData.name;
        // The grade color is padded to two digits, so color 3 gives "bg_h03" and 12 gives
        // "bg_h12".
        heroNameFrame.spriteName = "bg_h" + HeroManager.instance.GetHeroGradeColor(_heroData.dynamicData.grade).ToString().PadLeft(2, '0');
        txtFightPower.text = _heroData.power.ToString();
        txtLevel.text = _heroData.dynamicData.level.ToString();
        // At level 90 the ratio is replaced by the localized notice text, and the table lookup
        // below is skipped.
        if (_heroData.dynamicData.level == 90)
        {
            txtExperience.text = Basic.Managers.OTManager.Get("Hero_full_exp_notice");
        }
        else
        {
            // experienceLevel is read as cumulative totals, so the span of the current level is
            // the difference of neighbours; with entries 100, 250, 450 and level 2 that is 250 -
            // 100 = 150, while level 1 uses its entry as is.
            int levelExp = _heroData.experienceLevel[_heroData.dynamicData.level - 1] - (_heroData.dynamicData.level == 1 ? 0 : _heroData.experienceLevel[_heroData.dynamicData.level - 2]);
            txtExperience.text = _heroData.experienceForShow + "/" + levelExp.ToString();
        }
    }

    private void _OnHeroClick(GameObject go)
    {
        // Disabling the collider drops clicks while an animation plays, so a new one cannot start
        // over it.
        goHeroAnimationHeroPos.collider.enabled = false;
        // PlayRandAnimation returns the delay in seconds after which Invoke re-enables clicking;
        // the string must match the method name below exactly, or clicking stays disabled.
        Invoke("_SetAnimationClickEnable", _heroWatcher.PlayRandAnimation());
    }

    private void _SetAnimationClickEnable()
    {
        goHeroAnimationHeroPos.collider.enabled = true;
    }

    private void _OnDetailClick(GameObject go)
    {
        Audio.PlayClickOk();
        // On open, hide the skill and atlas panels, reset their flags and sprites, and mark detail
        // as chosen; on a second click, hide all three and clear only this flag.
        if (_isDetail)
        {

            Facade.Instance.SendNotification(Notifications.HIDE_MERCENARY_SKILL_PANEL);
            Facade.Instance.SendNotification(Notifications.HIDE_MERCENARY_ALTAS_PANEL);
            Facade.Instance.SendNotification("SHOW_ONE_MERCENARY_DETAIL_PANEL", _heroData);
            _isSkill = true;
            _isDetail = false;
            _isAtlas = true;
            UIUtil.SetButtonSpriteName(btnDetail, CHOOSE_SPRITE_NAME);
            UIUtil.SetButtonSpriteName(btnSkillUp, NO_CHOOSE_SPRITE_NAME);
            UIUtil.SetButtonSpriteName(btnAtlas, NO_CHOOSE_SPRITE_NAME);
        }
        else
        {
            Facade.Instance.SendNotification(Notifications.HIDE_MERCENARY_SKILL_PANEL);
            Facade.Instance.SendNotification(Notifications.HIDE_ONE_MERCENARY_DETAIL_PANEL);
            Facade.Instance.SendNotification(Notifications.HIDE_MERCENARY_ALTAS_PANEL);
            _isDetail = true;
            UIUtil.SetButtonSpriteName(btnDetail, NO_CHOOSE_SPRITE_NAME);
        }
    }

    private void _OnClickAtlas(GameObject go)
    {
        Audio.PlayClickOk();
        // Same toggle scheme as the detail button, with the atlas panel as the one being shown.
        if (_isAtlas)
        {
            Facade.Instance.SendNotification(Notifications.HIDE_MERCENARY_SKILL_PANEL);
            Facade.Instance.SendNotification(Notifications.HIDE_ONE_MERCENARY_DETAIL_PANEL);
            Facade.Instance.SendNotification(Notifications.SHOW_MERCENARY_ALTAS_PANEL, _heroData);
            _isAtlas = false;
            _isSkill = true;
            _isDetail = true;
            UIUtil.SetButtonSpriteName(btnDetail, NO_CHOOSE_SPRITE_NAME);
            UIUtil.SetButtonSpriteName(btnSkillUp, NO_CHOOSE_SPRITE_NAME);
            UIUtil.SetButtonSpriteName(btnAtlas, CHOOSE_SPRITE_NAME);
        }
        else
        {
            Facade.Instance.SendNotification(Notifications.HIDE_MERCENARY_SKILL_PANEL);
            Facade.Instance.SendNotification(Notifications.HIDE_ONE_MERCENARY_DETAIL_PANEL);
            Facade.Instance.SendNotification(Notifications.HIDE_MERCENARY_ALTAS_PANEL);
            _isAtlas = true;
            UIUtil.SetButtonSpriteName(btnAtlas, NO_CHOOSE_SPRITE_NAME);
        }
    }


    private void _OnSkillUpClick(GameObject go)
    {
        Audio.PlayClickOk();
        // Same toggle scheme again, showing the skill panel and resetting the detail and atlas
        // buttons.
        if (_isSkill)
        {

            Facade.Instance.SendNotification(Notifications.HIDE_ONE_MERCENARY_DETAIL_PANEL);
            Facade.Instance.SendNotification(Notifications.HIDE_MERCENARY_ALTAS_PANEL);
            Facade.Instance.SendNotification(Notifications.SHOW_MERCENARY_SKILL_PANEL, _heroData);
            _isDetail = true;
            _isSkill = false;
            _isAtlas = true;
            UIUtil.SetButtonSpriteName(btnDetail, NO_CHOOSE_SPRITE_NAME);
            UIUtil.SetButtonSpriteName(btnSkillUp, CHOOSE_SPRITE_NAME);
            UIUtil.SetButtonSpriteName(btnAtlas, NO_CHOOSE_SPRITE_NAME);
        }
        else
        {
            Facade.Instance.SendNotification(Notifications.HIDE_MERCENARY_SKILL_PANEL);
            Facade.Instance.SendNotification(Notifications.HIDE_ONE_MERCENARY_DETAIL_PANEL);
            Facade.Instance.SendNotification(Notifications.HIDE_MERCENARY_ALTAS_PANEL);
            _isSkill = true;
            UIUtil.SetButtonSpriteName(btnSkillUp, NO_CHOOSE_SPRITE_NAME);
        }
    }

    private void _OnClickClose(GameObject go)
    {
        // Hides this panel together with all three sub-panels it may have opened, so none stay on
        // screen after it closes.
        Facade.Instance.SendNotification(Notifications.HIDE_MERCENARY_DETAIL_PANEL);
        Facade.Instance.SendNotification(Notifications.HIDE_MERCENARY_SKILL_PANEL);
        Facade.Instance.SendNotification(Notifications.HIDE_ONE_MERCENARY_DETAIL_PANEL);
        Facade.Instance.SendNotification(Notifications.HIDE_MERCENARY_ALTAS_PANEL);
    }
}
