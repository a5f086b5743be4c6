// HeroReward.cs
using UnityEngine;
using System.Collections;
using Basic.Managers;
using Basic;
using PureMVC.Patterns;

public class HeroReward : MonoBehaviour {
	
	Layout_HeroReward _mLayout;
	
	Layout_HeroReward _layout
	{
		get
		{
			if(_mLayout == null)
			{
				_mLayout = GetComponent<Layout_HeroReward>();
			}
			return _mLayout;
		}
	}
	
	public UISprite imgPhoto	{get{return _layout.imgPhoto;}}
	public UILabel txtLv	{get{return _layout.txtLv;}}
	public UISlider barExp		{get{return _layout.barExp;}}
	public UILabel txtExp	{get{return _layout.txtExp;}}
	public UILabel txtLvup	{get{return _layout.txtLvup;}}
	public UISprite imgGrade	{get{return _layout.imgGrade;}}
	public int MAX_LEVEL	{get{return _layout.MAX_LEVEL;}}
	public UILabel labelExpFull	{get{return _layout.labelExpFull;}}
	public UILabel txtGradeLevel	{get{return _layout.txtGradeLevel;}}

	#region MonoBehaviour
	private UILabel _txtLvUpMsg;
	/// <summary>
	/// Starts hidden along with the level-up message; UpdateContent is what first makes the card
	/// visible.
	/// </summary>
	void Awake()
	{
		gameObject.SetActive(false);
		_txtLvUpMsg = UIUtil.GetChildByName<UILabel>(this.gameObject, "txtLvUpMsg", true);
		_txtLvUpMsg.gameObject.SetActive(false);
	}
	#endregion
	
	#region API
	public void UpdateContent(HeroData hero)
	{
		// Hides the level-up label so a reused card does not keep a glow from earlier.
		txtLvup.alpha = 0;

		imgPhoto.spriteName = hero.icon;
		imgGrade.spriteName = "bg_h" + HeroManager.instance.GetHeroGradeColor(hero.dynamicData.grade).ToString().PadLeft(2,'0');
		
		txtGradeLevel.text = string.Empty;

		gameObject.SetActive(true);
		txtLv.text = hero.dynamicData.level.ToString();
	}
	#endregion

	/// <summary>
	/// Waits a delay read from configuration, then spawns the pooled upgrade effect under this card
	/// and plays the sound.
	/// </summary>
	IEnumerator _AddLevelUpFx()
	{
		float time = CopyDotaReward.GetFloat("levelFxdelayTime");
		yield return new WaitForSeconds(time);
		Pool.Get("upgradeFX", transform);
		Audio.PlayClip("puluoskill1");
	}

	#region Exp
	public void UpdateExp(HeroData hero, int gainedExp)
	{
		int heroMaxLevel = PlayerManager.instance.GetPlayerLevelUpData().hero_max_lv;
		// Finds the experience cap for the player's hero level limit. With a max level of 60 and a
		// 100-entry table, the index is 59; if the table has 60 or fewer entries, it is 58.
		int capExp = hero.experienceLevel[heroMaxLevel - (heroMaxLevel >= hero.experienceLevel.Count ? 2:1)];
		int maxexp = capExp - hero.dynamicData.exp;
		// Caps the gain so the stored experience never passes that cap; realexp < gainedExp later
		// marks the overflow.
		int realexp = System.Math.Min(gainedExp,maxexp);
		int level = hero.dynamicData.level;
		
		barExp.value = hero.lvupProgress;
		if(level < hero.experienceLevel.Count)
		{
			// The target is a fraction plus the number of levels crossed, so it can exceed 1. The
			// callback raises the shown level by one from the captured value and plays the
			// level-up message and effect.
			float expProgress = CalcLvupProgress(hero,level - 1,hero.dynamicData.exp + realexp) ;
			Pool.GetComponent<SmoothSlider>(barExp).Do(expProgress,expProgress,()=>
			{
				level ++;
				txtLvup.alpha = 1;
				txtLv.text = level.ToString();
				txtLv.alpha = 1;
					
				_txtLvUpMsg.text = Basic.Managers.OTManager.Get("goods_has_leveled_up");
				_txtLvUpMsg.gameObject.SetActive(true);
					
				StartCoroutine(_AddLevelUpFx());
			});
		}else
		{
			txtLv.alpha = 1;
			txtLv.text = level.ToString();
			txtLvup.alpha = 0;
		}

		// The data's experience grows only after the animation target has been computed from the
		// same sum; the stored level is not changed here.
		hero.dynamicData.exp += realexp;

		// At level 90, or when the gain was capped, the bar uses the full colour and the full
		// label is shown; only the capped case also sends the tutorial notification.
		if(hero.dynamicData.level == 90)
		{
			barExp.foregroundWidget.color = HeroManager.instance.fullExpColor;
			labelExpFull.gameObject.SetActive(true);
		}else if(realexp < gainedExp)
		{
			barExp.foregroundWidget.color = HeroManager.instance.fullExpColor;
			labelExpFull.gameObject.SetActive(true);

			Facade.Instance.SendNotification("SHOW_TOTURIAL", ToturialType.UP_LEVEL_MAX);
		}else
		{
			barExp.foregroundWidget.color = HeroManager.instance.notFullExpColor;
			labelExpFull.gameObject.SetActive(false);
		}

		// Shows experienceForShow clamped into 0..gainedExp.
		txtExp.text = "EXP+" + Mathf.Clamp(hero.experienceForShow, 0 , gainedExp);
	}

	/// <summary>
	/// Treats experienceLevel as cumulative thresholds. It moves index upward while exp reaches the
	/// threshold, then adds the fraction into the current band. Example with thresholds
	/// [100,300,600], index 0 and exp 250: it steps to index 1 with one level crossed, and
	/// (250-100)/(300-100) = 0.75, so it returns 1.75.
	/// </summary>
	private float CalcLvupProgress(HeroData hero, int index, int exp)
	{
		float val = 0;
		int levelsCrossed = 0;
		int heroMaxLevel = PlayerManager.instance.GetPlayerLevelUpData().hero_max_lv;
		// The walk stops at the player's hero level limit or at the last table entry, whichever
		// comes first.
		while(exp >= hero.experienceLevel[index] && index < heroMaxLevel - 1 && index < hero.experienceLevel.Count - 1)
		{
			index ++;
			levelsCrossed ++;
		}

		if(index <= 0)
		{
			val = exp /(float)hero.experienceLevel[index];
		}else 
		if(index >= hero.experienceLevel.Count - 1)
		{
			// At the last table entry the bar is shown full instead of reading past the table.
			val = 1.0f;
		}else
		{
		val = Mathf.Min(1.0f,(exp - hero.experienceLevel[index-1]) / (float)(hero.experienceLevel[index] - hero.experienceLevel[index - 1]));
		}
		return val + levelsCrossed;
	}
	#endregion
}
