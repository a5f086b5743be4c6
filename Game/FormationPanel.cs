/*
 * Runs a hero formation screen. It reads its state from the FormationProxy that it gets through
 * the PureMVC facade, lays the selectable heroes out in front, middle and back grids, and passes
 * button clicks back to the proxy. _Init wires the listeners and, depending on proxy.type, sets up
 * either the mercenary buttons or the guild-expedition-defence countdown and enemy view; _Dispose
 * removes the same subscriptions and must follow the same branching. UpdateContent and
 * UpdateMercenaries switch between the own-hero grids and the mercenary grids and redraw the
 * shared widgets. The fight and save handlers check the team, then call proxy.SaveAndQuit; closing
 * the panel or letting the timer run out calls proxy.Quit instead.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Basic;
using Basic.Managers;
using PureMVC.Patterns;
using NetProtocol;
using System;

public class FormationPanel : Panel {
    /// <summary>
    /// Caps the team size used by the fight check and is the denominator of every guild team "num"
    /// label, so changing it changes both.
    /// </summary>
    public const int TEAMER_MAX_COUNT = 5;
    /// <summary>
    /// Column count for every hero grid built by this panel; it is also the divisor in the
    /// row-count formula.
    /// </summary>
    public const int MAX_HEROS_PER_ROW = 2;
	private Layout_FormationPanel _mLayout;
	private UILabel _labelEnemyTeamPower;
	private MutualDepthController _layerManager;

    private UIPanel _uiScrollViewPanel;
    private string _selectHeroNotice;
    private FormationProxy.FilterType _filterType;
    private bool canForceQuit;

    /// <summary>
    /// Countdown in seconds for the expedition-defence mode; _Init resets it to 60 and _Dispose
    /// zeroes it.
    /// </summary>
    private int _time = 60;

    /// <summary>
    /// Hero slot objects collected by _showSelectHero, presumably for tutorial guidance; the list
    /// is cleared and refilled on each call.
    /// </summary>
    public List<GameObject> toturialGo = new List<GameObject>();
    
	/// <summary>
	/// Looks up the layout component on first access and caches it, so later property reads avoid
	/// repeated GetComponent calls.
	/// </summary>
	private Layout_FormationPanel _layout {
		get {
			if (_mLayout == null) {
				_mLayout = GetComponent<Layout_FormationPanel>();
			}
			return _mLayout;
		}
	}

	

	public UILabel txtPower {
		get {
			return _layout.txtPower;
		}	
	}
    public AsynPhalanx firstPhalanx {
		get {
			return _layout.firstPhalanx;
		}
	}
	public AsynPhalanx secondPhalanx {
		get {
			return _layout.secondPhalanx;
		}
	}
	public AsynPhalanx thirdPhalanx {
		get {
			return _layout.thirdPhalanx;
		}
	}
    public AsynPhalanx firstMercenaryPhalanx {
        get {
            return _layout.firstMercenaryPhalanx;
        }
    }
    public AsynPhalanx secondMercenaryPhalanx {
        get {
            return _layout.secondMercenaryPhalanx;
        }
    }
    public AsynPhalanx thirdMercenaryPhalanx {
        get {
            return _layout.thirdMercenaryPhalanx;
        }
    }
	public UIButton btnClose {
		get {
			return _layout.btnClose;
		}
	}
	public UIButton btnWebClose {
		get {
			return _layout.btnWebClose;
		}
	}
	public UIButton btnFight {
		get {
			return _layout.btnFight;
		}
	}
	public UILabel txtfight {
		get {
			return _layout.txtfight;
		}	
	}
	public UISprite imgFight {
		get {
			return _layout.imgFight;
		}
	}
	public UISprite imgConfirm {
		get {
			return _layout.imgConfirm;
		}
	}
	public UILabel txtExpeditionLimit {
		get {
			return _layout.txtExpeditionLimit;
		}	
	}
	public int btnMenuSeletedDepth {
		get {
			return _layout.btnMenuSeletedDepth;
		}
	}
	public int btnMenuUnselectDepth {
		get {
			return _layout.btnMenuUnselectDepth;
		}
	}
	/// <summary>
	/// Found by searching the children for "atkValue" on first use and cached after that.
	/// </summary>
	public UILabel labelEnemyTeamPower {
		get { 
			if (null == _labelEnemyTeamPower) {
				_labelEnemyTeamPower = UIUtil.GetChildByName<UILabel>(gameObject, "atkValue", true);
			}
			return _labelEnemyTeamPower;
		}
	}


    public UIScrollView uiScrollView {
        get {
            return _layout.uiScrollView;
        }
    }

	public List<UISprite> animationLight {
		get {
			return _layout.animationLight;
		}
	}
	public Color hoverColor {
		get {
			return _layout.hoverColor;
		}
	}
	public string offsetSpriteName {
		get {
			return _layout.offsetSpriteName;
		}
	}
	public int offset {
		get {
			return _layout.offset;
		}
	}

	public Phalanx phalanxBtn {
		get {
			return _layout.phalanxBtn;
		}
	}
	public GameObject goTeamBtnParent {
		get {
			return _layout.goTeamBtnParent;
		}
	}
	public UIButton btnReset {
		get {
			return _layout.btnResetTeam;
		}
	}
	public UIButton btnGuildTeamSave {
		get {
			return _layout.btnGuildTeamSave;
		}
	}
	public UILabel txtTeamNum {
		get {
			return _layout.txtTeamNum;
		}
	}

	public Phalanx enemyPhalanx {
		get {
			return _layout.enemyPhalanx;
		}
	}
	public GameObject goTimeParent {
		get {
			return _layout.goTimeParent;
		}
	}

	public UILabel txtTimeCount {
		get {
			return _layout.txtTimeCount;
		}
	}

	/// <summary>
	/// Fetched from the facade on every access rather than cached, so each read returns whatever
	/// proxy is currently registered under FormationProxy.NAME.
	/// </summary>
	public FormationProxy proxy {
		get { return Facade.Instance.RetrieveProxy(FormationProxy.NAME) as FormationProxy; }
	}





    /// <summary>
    /// Order matters: the mercenary buttons must be looked up before UpdateContent runs, because
    /// UpdateContent dereferences them in every mode except expedition defence.
    /// </summary>
    protected override void _Init() {

        if (proxy.type != (int)FormationType.FT_GUILD_EXPEDITION_DEFEND) {

            _InitForMercenary();
        }

        // Resets the countdown so that a reopened panel starts from 60 rather than from the 0 that
        // _Dispose left behind.
        _time = 60;
        // Hides all highlight sprites; TeamFull later fades them in and out from alpha 0.
        animationLight.ForEach(delegate(UISprite it) {
            it.alpha = 0;
        });

        _selectHeroNotice = OTManager.Get("select_hero_to_fight");


        //注册事件
        Pool.GetComponent<UIEventListener>(btnClose).onClick += _OnClickBtnClose;
        Pool.GetComponent<UIEventListener>(btnFight).onClick += _OnClickBtnFight;
        Pool.GetComponent<UIEventListener>(btnGuildTeamSave).onClick += _OnClickGuildTeamSave;

        // Team buttons are indexed from 0 while team numbers start at 1, so item i stands for team
        // i + 1 throughout this class.
        phalanxBtn.Reset(proxy.maxTeamCount, 1, proxy.maxTeamCount);

        for (int i = 0; i < proxy.maxTeamCount; i++) {
            if (i == 0) {
                //第一次默认点亮战队1
                UIUtil.GetChildByName<UISprite>(phalanxBtn.items[0], "point").enabled = false;
            }
            Pool.GetComponent<UIEventListener>(phalanxBtn.items[i]).onClick += _OnClickTeam;
            UIUtil.GetChildByName<UILabel>(phalanxBtn.items[i], "teamNum").text = OTManager.Get("guild_team_" + (i + 1));
            phalanxBtn.items[i].GetComponent<UIButton>().isEnabled = true;

            // Only indices 0 to 3 get a sprite here; any further team button keeps the sprite it
            // already had.
            switch (i) {
                case 0:
                    UIUtil.SetButtonSpriteName(phalanxBtn.items[i].GetComponent<UIButton>(), "gh11");
                    break;
                case 1:
                    UIUtil.SetButtonSpriteName(phalanxBtn.items[i].GetComponent<UIButton>(), "gh12");
                    break;
                case 2:
                    UIUtil.SetButtonSpriteName(phalanxBtn.items[i].GetComponent<UIButton>(), "gh15");
                    break;
                case 3:
                    UIUtil.SetButtonSpriteName(phalanxBtn.items[i].GetComponent<UIButton>(), "gh13");
                    break;
            }

        }
        // In defence mode the countdown starts immediately, and the enemy view shows the team the
        // proxy currently has selected.
        if(proxy.type == (int)FormationType.FT_GUILD_EXPEDITION_DEFEND) {
            txtTimeCount.text = OTManager.Get("gui_GEDP_time", _time.ToString());
            base.StartCoroutine("_TimeCount");
            _UpdateEnemyTeam(proxy.currentTeamNum);
            //对手若没有战队，战队按钮不能点击
            for(int i = 0; i < proxy.maxTeamCount; i++) {
                // A team button stays clickable only if the enemy has a team with that id, the
                // team has at least one hero and GuildManager reports it as available.
                var team = proxy.enemy.Find(item => item.teamId == i + 1);
                if(team == null) {
                    phalanxBtn.items[i].GetComponent<UIButton>().isEnabled = false;
                }
                else {
                    if(team.heros.Length > 0 && GuildManager.instance.IsTeamAvailable(team)) {
                        phalanxBtn.items[i].GetComponent<UIButton>().isEnabled = true;
                    }
                    else {
                        phalanxBtn.items[i].GetComponent<UIButton>().isEnabled = false;
                    }
                }
            }
        }

        Pool.GetComponent<UIEventListener>(btnReset).onClick += _OnClickBtnReset;

        // The web close button may be absent, so it is checked before being hidden.
        if (btnWebClose) {
            btnWebClose.gameObject.SetActive(false);
        }
        btnClose.gameObject.SetActive(true);

        _uiScrollViewPanel = uiScrollView.gameObject.GetComponent<UIPanel>();
        if (_uiScrollViewPanel == null) Log.Debug("UIScrollView Panel No Find ！！！");

        // Draws the grids now, then sends SHOW_TEAMER 0.31 s later through Invoke; _Dispose
        // cancels that call if the panel closes first.
        UpdateContent();
        Invoke("_showSelectHero", 0.31f);
    }

    #region For Mercenary
    private UIButton _btnAllMyHeroes;
    private UIButton _btnAllGuildMercenaries;
    public bool isMercenaryPhalanx = false;

    private void _InitForMercenary() {

        _btnAllMyHeroes = UIUtil.GetChildByName<UIButton>(gameObject, "btnAllMyHeroes", true);
        _btnAllGuildMercenaries = UIUtil.GetChildByName<UIButton>(gameObject, "btnAllGuildMercenaries", true);

        Pool.GetComponent<UIEventListener>(_btnAllMyHeroes).onClick += _OnClickBtnAllMyHeroes;
        Pool.GetComponent<UIEventListener>(_btnAllGuildMercenaries).onClick += _OnClickBtnAllGuildMercenaries;

    }
    #endregion

	/// <summary>
	/// The decrement comes before the wait, so the label jumps from 60 to 59 as soon as the
	/// coroutine starts and reaches 0 about 59 s later. At 0 it shows the final value, calls
	/// proxy.Quit once and ends.
	/// </summary>
	private IEnumerator _TimeCount() {
		while(true) {
			if(_time > 0) {
				_time--;
				txtTimeCount.text = OTManager.Get("gui_GEDP_time", _time.ToString());
				yield return new WaitForSeconds(1f);
			}
			else {
				txtTimeCount.text = OTManager.Get("gui_GEDP_time", _time.ToString());
				proxy.Quit();
				break;
			}
		}
	}
	/// <summary>
	/// Maps the clicked button to its list index and turns it into a 1-based team number; a button
	/// not in the list only shows a hint.
	/// </summary>
	private void _OnClickTeam(GameObject go) {
		var index = phalanxBtn.items.FindIndex(item => item == go);
        if(index >= 0) {
            _OnClickTeam(index + 1);
        }
        else {
            Hint.Show("index下标不正确" + index);
        }
        
	}
    private void _OnClickTeam(int teamNum) {
        proxy.ChangeTeam(teamNum);
    }

    /// <summary>
    /// Tutorial targets are collected only when the unfiltered hero list has exactly 4 or 5
    /// entries; otherwise toturialGo stays empty after the Clear.
    /// </summary>
    private void _showSelectHero() {
		Facade.Instance.SendNotification("SHOW_TEAMER");

        toturialGo.Clear();
        if(proxy.GetFilterHeroes(FormationProxy.FilterType.All).Count == 4 || proxy.GetFilterHeroes(FormationProxy.FilterType.All).Count == 5) {
            toturialGo.AddRange(firstPhalanx.items);
            toturialGo.AddRange(secondPhalanx.items);
            toturialGo.AddRange(thirdPhalanx.items);
        }
    }



	/// <summary>
	/// Zeroing _time and stopping the coroutine keeps the countdown from calling proxy.Quit after
	/// the panel is gone.
	/// </summary>
	protected override void _Dispose() {

		_time = 0;
		base.StopCoroutine("_TimeCount");

		Pool.GetComponent<UIEventListener>(btnClose).onClick -= _OnClickBtnClose;
		Pool.GetComponent<UIEventListener>(btnFight).onClick -= _OnClickBtnFight;
		Pool.GetComponent<UIEventListener>(btnGuildTeamSave).onClick -= _OnClickGuildTeamSave;


		// Relies on proxy.maxTeamCount being the same as it was in _Init, so that every team
		// button subscribed there is unsubscribed here.
		for(int i = 0; i < proxy.maxTeamCount; i++) {
            Pool.GetComponent<UIEventListener>(phalanxBtn.items[i]).onClick -= _OnClickTeam;
        }

        Pool.GetComponent<UIEventListener>(btnReset).onClick -= _OnClickBtnReset;

        if (IsInvoking("_showSelectHero")) {
            CancelInvoke("_showSelectHero");
        }

        // Mirrors _Init: the mercenary buttons are only looked up outside defence mode, so they
        // are unsubscribed only in that case.
        if (proxy.type != (int)FormationType.FT_GUILD_EXPEDITION_DEFEND) {
            Pool.GetComponent<UIEventListener>(_btnAllMyHeroes).onClick -= _OnClickBtnAllMyHeroes;
            Pool.GetComponent<UIEventListener>(_btnAllGuildMercenaries).onClick -= _OnClickBtnAllGuildMercenaries;
        }
    }
    /// <summary>
    /// Adds up the heroes across all guild teams; saving goes ahead only if at least one hero is
    /// placed anywhere, and it also closes the FormationModule.
    /// </summary>
    private void _OnClickGuildTeamSave(GameObject go) {
		Audio.PlayClickOk();
		int count = 0;
		foreach(var team in proxy.guildTeam.Values) {
			count += team.Count;
		}
		if(count != 0) {
			proxy.SaveAndQuit();
			ModuleManager.instance.RemoveAdditionalModule(typeof(FormationModule));
		}
		else {
			Hint.Show(OTManager.Get("guild_team_empty"));
		}
	}
    private void _OnClickBtnReset(GameObject go) {
        proxy.ResetTeam();
    }


	/// <summary>  
	/// 阵型满编后执行的方法和展示：阵型底纹亮度弹出动画
	/// </summary>
	public void TeamFull() {
		animationLight.ForEach(delegate(UISprite item) {
			HighLight(item);
		});
	}
	public void HighLight(UISprite sprite) {
		StartCoroutine(_HighLight(sprite));
	}
	/// <summary>
	/// Fades alpha from 0 up to 0.99 over popOutTime seconds, then back down over the same time.
	/// Mathf.Lerp clamps its factor, so a frame that overshoots popOutTime cannot push alpha past
	/// 0.99. Alpha is forced to 0 at the end, because the last step can stop just short of 0.
	/// </summary>
	private IEnumerator _HighLight(UISprite sprite) {

		float time = 0;
		while(time < popOutTime) {
			yield return null;
			time += Time.deltaTime;
			sprite.alpha = Mathf.Lerp(0, 0.99f, time / popOutTime);
		}
		while(time > 0) {
			yield return null;
			time -= Time.deltaTime;
			sprite.alpha = Mathf.Lerp(0, 0.99f, time / popOutTime);
		}
		sprite.alpha = 0;

	}


	/// <summary>
	/// 引导直接点出战按钮
	/// </summary>
	public void OnClickBtnFight() {
		_OnClickBtnFight(gameObject);
	}
    /// <summary>
    /// A non-zero hire cost asks for confirmation first and runs the fight path only if the player
    /// accepts; a zero cost goes straight through.
    /// </summary>
    private void _ShowExployCost() {
        var hero = proxy.mercenaryInTeam;
        int cost = hero.mercenaryData.exployCost;
        if (cost != 0) {
            Alert tips = Pool.GetUI<Alert>("GUI_Alert");
            var message = OTManager.Get("exploy_cost", cost.ToString(), hero.mercenaryData.playerName, hero.name);
            tips.SetAlertInfo(message, this._OnClickBtnFight);
        }
        else {
            _OnClickBtnFight();
        }
    }
	/// <summary>
	/// The limit is the smaller of TEAMER_MAX_COUNT and the number of slots across the three grids.
	/// Example: grids holding 2, 1 and 0 slots give min(5, 3) = 3, so a team of 2 brings up the
	/// confirmation alert and a team of 3 finishes at once. The two alerts differ only in their
	/// text, chosen by DOTA mode, and both confirm through _FinishFormation.
	/// </summary>
	private void _OnClickBtnFight() {
        if (proxy.type != (int)FormationType.FT_GUILD_EXPEDITION_DEFEND) {
            if (proxy.team.Count > 0) {
                int maxMemberNum = Mathf.Min(FormationPanel.TEAMER_MAX_COUNT, _GetMaxHeroNum());
                if (proxy.team.Count < maxMemberNum && proxy.type != (int)FormationType.FT_DOTA) {
                    Pool.GetUI<Alert>("GUI_Alert").SetAlertInfo(OTManager.Get("dota_no_five_hero"), () => {
                        _FinishFormation();
                    });
                }
                else if (proxy.team.Count < maxMemberNum && proxy.type == (int)FormationType.FT_DOTA) {
                    Pool.GetUI<Alert>("GUI_Alert").SetAlertInfo(OTManager.Get("dota_defense_no_five_hero"), () => {
                        _FinishFormation();
                    });
                }
                else {
                    _FinishFormation();
                }
            }
            else {
                Hint.Show(_selectHeroNotice);
            }
        }
        else {
            // Defence mode checks the total across all guild teams instead of proxy.team, and
            // saves without a size confirmation.
            int count = 0;
            foreach (var t in proxy.guildTeam) {
                count += t.Value.Count;
            }
            if (count == 0) {
                Hint.Show(_selectHeroNotice);
            }
            else {
                proxy.SaveAndQuit();
            }
        }
	}
	private void _OnClickBtnFight(GameObject go) {
		Audio.PlayClickOk();
        if (proxy.hasMercenaryInTeam) {
            _ShowExployCost();
        }
        else {
            _OnClickBtnFight();
        }
	}
    /// <summary>
    /// SaveAndQuit always runs first; DOTA mode then also closes the FormationModule and returns,
    /// and the fighting-level mode asks for battle panel info to be stored.
    /// </summary>
    private void _FinishFormation() {
        proxy.SaveAndQuit();
        if (proxy.type == (int)FormationType.FT_DOTA) {
            ModuleManager.instance.RemoveAdditionalModule(typeof(FormationModule));
            return;
        }
        if (proxy.type == (int)FormationType.FT_FIGHTING_LEVEL) {
            Facade.Instance.SendNotification("STORE_BATTLE_PANEL_INFO");
        }
    }



	
	/// <summary>
	/// 获取上阵武将数量
	/// </summary>
	private int _GetMaxHeroNum() {
        // Counts the slot objects the grids currently hold, not the heroes placed in the team.
        return firstPhalanx.items.Count + secondPhalanx.items.Count + thirdPhalanx.items.Count;
	}


    private void _OnClickBtnClose(GameObject go) {
        Audio.PlayClip("Return");
		proxy.Quit();
	}

	/// <summary>
	/// Resets the view to the player's own heroes. The own-hero grids are shown, the mercenary
	/// grids hidden, and "all my heroes" is disabled, because that view is already active, while
	/// "guild mercenaries" is enabled. The two buttons are visible only in the shop team, fighting
	/// level and expedition modes.
	/// </summary>
	public void UpdateContent() {
        if (proxy.type != (int)FormationType.FT_GUILD_EXPEDITION_DEFEND) {
            firstPhalanx.gameObject.SetActive(true);
            secondPhalanx.gameObject.SetActive(true);
            thirdPhalanx.gameObject.SetActive(true);
            firstMercenaryPhalanx.gameObject.SetActive(false);
            secondMercenaryPhalanx.gameObject.SetActive(false);
            thirdMercenaryPhalanx.gameObject.SetActive(false);
            isMercenaryPhalanx = false;

            if (proxy.type != (int)FormationType.FT_SHOP_TEAM
                && proxy.type != (int)FormationType.FT_FIGHTING_LEVEL
                && proxy.type != (int)FormationType.FT_EXPEDITION) {

                _btnAllMyHeroes.gameObject.SetActive(false);
                _btnAllGuildMercenaries.gameObject.SetActive(false);
            }
            else {
                _btnAllMyHeroes.gameObject.SetActive(true);
                _btnAllGuildMercenaries.gameObject.SetActive(true);
            }
            _btnAllMyHeroes.isEnabled = false;
            _btnAllGuildMercenaries.isEnabled = true;
        }

        goTeamBtnParent.SetActive(false);
        btnGuildTeamSave.gameObject.SetActive(false);
		if(goTimeParent != null) {
			if(proxy.type != (int)FormationType.FT_GUILD_EXPEDITION_DEFEND) {
				goTimeParent.SetActive(false);
			}
			else {
				goTimeParent.SetActive(true);
			}
		}

		// DOTA mode shows the confirm image and text on the fight button and sends its press tween
		// to that image; every other mode uses the fight image.
		if(proxy.type == (int)FormationType.FT_DOTA) {
			imgConfirm.enabled = true;
			txtfight.enabled = true;
			imgFight.enabled = false;
			btnFight.tweenTarget = imgConfirm.gameObject;
			imgFight.gameObject.SetActive(false);
		}
		else {
			imgConfirm.enabled = false;
			txtfight.enabled = false;
			imgFight.gameObject.SetActive(true);
			imgFight.enabled = true;
			btnFight.tweenTarget = imgFight.gameObject;
			// Guild team mode swaps the fight image for the save button; both guild modes show the
			// team selector.
			if(proxy.type == (int)FormationType.FT_GUILD_EXPEDITION_DEFEND || proxy.type == (int)FormationType.FT_GUILD_TEAM) {
				if(proxy.type == (int)FormationType.FT_GUILD_TEAM) {
					btnGuildTeamSave.gameObject.SetActive(true);
					imgFight.gameObject.SetActive(false);
				}
				if(proxy.type == (int)FormationType.FT_GUILD_EXPEDITION_DEFEND) {
					_UpdateEnemyTeam(proxy.currentTeamNum);
				}
				goTeamBtnParent.SetActive(true);
				for(int i = 0; i < proxy.maxTeamCount; i++) {
					// Reads proxy.guildTeam[i + 1] for every team, so the proxy must hold an entry
					// for each team id from 1 to maxTeamCount.
					UIUtil.GetChildByName<UILabel>(phalanxBtn.items[i], "num").text = OTManager.Get("guild_team_num", proxy.guildTeam[i + 1].Count.ToString(), FormationPanel.TEAMER_MAX_COUNT.ToString());
				}
			}
		}

        txtPower.text = proxy.teamPower.ToString();
        txtExpeditionLimit.enabled = proxy.type == (int)FormationType.FT_EXPEDITION;

        _ShowHeroByFilterType(FormationProxy.FilterType.Front, firstPhalanx);
        _ShowHeroByFilterType(FormationProxy.FilterType.Middle, secondPhalanx);
        _ShowHeroByFilterType(FormationProxy.FilterType.Back, thirdPhalanx);
    }

	/// <summary>
	/// When the enemy has no team with this id, only the team name label changes; the power label
	/// and hero photos keep the previous team's values.
	/// </summary>
	private void _UpdateEnemyTeam(int teamNum) {
		txtTeamNum.text = OTManager.Get("guild_team_" + teamNum);
		var team = proxy.enemy.Find(item => item.teamId == teamNum);
		if(team != null) {
			var count = team.heros.Length;
			this.labelEnemyTeamPower.text = team.power.ToString();

			// Resizes the enemy grid to a single row of one photo per hero before filling it, so
			// the index loop below stays in range.
			enemyPhalanx.Reset(1, count, count);

			for(var i = 0; i < count; i++) {
				Pool.GetComponent<HeroPhoto>(enemyPhalanx.items[i]).UpdateContent(team.heros[i].level, team.heros[i].star, team.heros[i].color, HeroManager.instance.GetAllHeroByPetid(team.heros[i].cfg_id).icon, false);
				// The "txtdead" marker shows only for heroes whose hp is exactly 0.
				UIUtil.GetChildByName<UILabel>(enemyPhalanx.items[i], "txtdead").gameObject.SetActive(team.heros[i].hp == 0);
			}
		}
	}
    

    /// <summary>
    /// Rows are (count - 1) / 2 + 1 with integer division. Example: 5 heroes give 4 / 2 + 1 = 3
    /// rows, and 0 heroes give -1 / 2 + 1 = 1 row, because C# division truncates toward zero, so a
    /// grid always gets at least one row.
    /// </summary>
    private void _ShowHeroByFilterType(FormationProxy.FilterType filterType, AsynPhalanx phalanx) {
        var units = proxy.GetFilterHeroes(filterType);
        phalanx.Build<FormationItem, HeroData>((units.Count - 1) / MAX_HEROS_PER_ROW + 1, MAX_HEROS_PER_ROW, units.ToArray());
    }


    /// <summary>
    /// Converts the scroll panel's four world-space corners into the scroll view's local space and
    /// returns the midpoint of corners 0 and 2, which lie on a diagonal, giving the viewport
    /// centre. It depends on _uiScrollViewPanel, which _Init sets.
    /// </summary>
    public Vector3 GetScrollViewPanelCenter() {
        Vector3[] viewportCorners = _uiScrollViewPanel.worldCorners;

        for (int j = 0; j < 4; j++) {
            Vector3 v = viewportCorners[j];
            v = uiScrollView.gameObject.transform.InverseTransformPoint(v);
            viewportCorners[j] = v;
        }
        return Vector3.Lerp(viewportCorners[0], viewportCorners[2], 0.5f);
    }


    private void _OnClickBtnAllMyHeroes(GameObject go) {
        UpdateContent();
    }
    /// <summary>
    /// Only sets the proxy flag and sends the refresh request; the panel does not switch views
    /// here, which is what UpdateMercenaries does.
    /// </summary>
    private void _OnClickBtnAllGuildMercenaries(GameObject go) {
        proxy.isClickBtnGuildMercenary = true;
        // send protocol
        ProtocolManager.Send((int)PacketEnum.TYPE_REFRSH_EXPLOIT_HIRE_LIST);
    }
    /// <summary>
    /// The mirror of UpdateContent for mercenaries: the own-hero grids are hidden and the button
    /// enabling is reversed, so the player can switch back.
    /// </summary>
    public void UpdateMercenaries() {
        firstPhalanx.gameObject.SetActive(false);
        secondPhalanx.gameObject.SetActive(false);
        thirdPhalanx.gameObject.SetActive(false);
        firstMercenaryPhalanx.gameObject.SetActive(true);
        secondMercenaryPhalanx.gameObject.SetActive(true);
        thirdMercenaryPhalanx.gameObject.SetActive(true);
        isMercenaryPhalanx = true;

        _btnAllMyHeroes.isEnabled = true;
        _btnAllGuildMercenaries.isEnabled = false;

        goTeamBtnParent.SetActive(false);
        btnGuildTeamSave.gameObject.SetActive(false);
        if (goTimeParent != null) {
            if (proxy.type != (int)FormationType.FT_GUILD_EXPEDITION_DEFEND) {
                goTimeParent.SetActive(false);
            }
            else {
                goTimeParent.SetActive(true);
            }
        }

        if (proxy.type == (int)FormationType.FT_DOTA) {
            imgConfirm.enabled = true;
            txtfight.enabled = true;
            imgFight.enabled = false;
            btnFight.tweenTarget = imgConfirm.gameObject;
            imgFight.gameObject.SetActive(false);
        }
        else {
            imgConfirm.enabled = false;
            txtfight.enabled = false;
            imgFight.gameObject.SetActive(true);
            imgFight.enabled = true;
            btnFight.tweenTarget = imgFight.gameObject;
            if (proxy.type == (int)FormationType.FT_GUILD_EXPEDITION_DEFEND || proxy.type == (int)FormationType.FT_GUILD_TEAM) {
                if (proxy.type == (int)FormationType.FT_GUILD_TEAM) {
                    btnGuildTeamSave.gameObject.SetActive(true);
                    imgFight.gameObject.SetActive(false);
                }
                if (proxy.type == (int)FormationType.FT_GUILD_EXPEDITION_DEFEND) {
                    _UpdateEnemyTeam(proxy.currentTeamNum);
                }
                goTeamBtnParent.SetActive(true);
                for (int i = 0; i < proxy.maxTeamCount; i++) {
                    UIUtil.GetChildByName<UILabel>(phalanxBtn.items[i], "num").text = OTManager.Get("guild_team_num", proxy.guildTeam[i + 1].Count.ToString(), FormationPanel.TEAMER_MAX_COUNT.ToString());
                }
            }
        }

        txtPower.text = proxy.teamPower.ToString();
        txtExpeditionLimit.enabled = proxy.type == (int)FormationType.FT_EXPEDITION;
        // The row count for all three lanes comes from the full adjusted list, not from each
        // lane's filtered share. Example: 5 mercenaries give 3 rows in every lane, even if a lane
        // holds only one of them.
        var mercenaries = proxy.AdjustMercenaries();
        firstMercenaryPhalanx.Build<FormationItem, HeroData>((mercenaries.Count - 1) / MAX_HEROS_PER_ROW + 1
            , MAX_HEROS_PER_ROW
            , proxy.GetFilterMercenaries(FormationProxy.FilterType.Front, mercenaries).ToArray());
        secondMercenaryPhalanx.Build<FormationItem, HeroData>((mercenaries.Count - 1) / MAX_HEROS_PER_ROW + 1
            , MAX_HEROS_PER_ROW
            , proxy.GetFilterMercenaries(FormationProxy.FilterType.Middle, mercenaries).ToArray());
        thirdMercenaryPhalanx.Build<FormationItem, HeroData>((mercenaries.Count - 1) / MAX_HEROS_PER_ROW + 1
            , MAX_HEROS_PER_ROW
            , proxy.GetFilterMercenaries(FormationProxy.FilterType.Back, mercenaries).ToArray());
    }
}
