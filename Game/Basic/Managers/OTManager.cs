/*
 * Keeps one shared table of localized text keyed by ID, filled from language files of ID=value
 * pairs and read back with #n placeholders filled in. LoadTplLanguage has VersionHelper fetch the
 * bundle and then parses the files on the main thread. CoroutineLoadTplLanguage instead hands the
 * parsing to a worker thread and polls it each frame. Both paths then refresh localized UI and
 * save the choice to GamePrefs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Text.RegularExpressions;

using UnityEngine;

namespace Basic.Managers
{
	public class OTManager : IOTManager {

		#region OT/String Constants

		// 物品部分
		public const string TPL_NAME		= "_name";
		public const string TPL_DESC		= "_desc";
		public const string TPL_BUY_INFO    = "_buy_info";
		
		// 成就部分
		public const string TPL_TASK_FRONT		= "cfg_achievements_";
		public const string TPL_TASK_NAME 		= "__achievement_name";
		public const string TPL_TASK_DESC 		= "__desc";
		
		// 任务部分
		public const string TPL_Activity_FRONT 			= "cfg_activity_";
		public const string TPL_ACTIVITY_NAME 			= "_activity_name";
		public const string TPL_ACTIVITY_ACTIVITY_DESC 	= "_activity_desc";
		public const string TPL_Activity_CONDITION_DESC = "_condition_desc";
		public const string TPL_ACTIVITY_PROGRESS_DESC 	= "_progress_desc";
		public const string TPL_ACTIVITY_REWARD_DESC 	= "_reward_desc";
		
		// 装备部分
		public const string TPL_Equip_FRONT 	= "cfg_equips_";

		// 活动新手引导
		public const string TPL_Flash_Front 	= "cfg_tpl_flash_";
		public const string TPL_Flash_Fun		= "_fun";

		// 包袱道具部分
		public const string TPL_GOODS_FRONT = "cfg_goods_";
		public const string TPL_GOODS_NAME  = "_goods_name";
		public const string TPL_GOODS_DES   = "_desc1";
		
		// 英雄部分
		public const string TPL_HERO_FRONT = "cfg_hero_";
		
		// 抽奖部分
		public const string TPL_LOTTERY_FRONT = "cfg_lottery_";
		
		// QTE部分
		public const string TPL_QTE_FRONT 		= "cfg_qte_";
		public const string TPL_QTE_RULE 		= "_str_gain_rule";
		public const string TPL_QTE_NAME 		= "str_qte_name";
		public const string TPL_QTE_DESC 		= "_str_desc";
		
		// 神将商店部分
		public const string TPL_SHOP_FRONT 	= "cfg_shop_";
		public const string TPL_SHOP_NAME 	= "_commodity_name";
		public const string TPL_SHOP_INTRO 	= "_intro";
		
		// 限时开放功能
		public const string TPL_OPENLIMIT_FRONT = "client_cfg_openlimit_";
		public const string TPL_OPENLIMIT_DES = "_des";
		
		// 商店介绍
		public const string TPL_SHOP_BOSS_FRONT = "client_cfg_shop_hint_";		//点击商品查看大师介绍
		public const string TPL_SHOP_BOSS_SPEAK = "_speak";						//点击商品查看大师介绍

		// 技能部分
		public const string TPL_SKILL_FRONT 				= "client_cfg_skill_";
		public const string TPL_SKILL_DETAILDES				= "_detail_desc";
		public const string TPL_SKILL_HURT					= "_hurt";
		public const string TPL_SKILL_DES					= "_desc";
		
		// Vip特权介绍部分
		public const string TPL_VIPINTRODUCE_FRONT = "client_cfg_vip_hint_";
		
		// 至尊随货
		public const string TPL_SUPERSHOP_FRONT = "cfg_supershop_";
		public const string TPL_SUPERSHOP_INFO  = "_info";
		
		// 章节部分
		public const string TPL_CHAPTER_FRONT ="cfg_chapter_";
		
		// 转生部分
		public const string TPL_TURN_FRONT ="cfg_turn_";
		
		// 开机公告
		public const string TPL_NOTICE_FRONT 	= "cfg_notice_";
		public const string TPL_NOTICE_CONTENT	= "_content";
		
		// 活动公告
		public const string TPL_ACTIVE_FRONT = "client_cfg_activecopy_hint_";
		
		// facebook
		public const string TPL_FACEBOOK_FRONT 	= 	"facebookconfig_multi_language_";
		public const string TPL_FACEBOOK_DES 	= 	"_des";

		#endregion
		/// <summary>
		/// single instance of OTManager
		/// </summary>
		private static OTManager _instance = new OTManager();
		/// <summary>
		/// The single instance, built by the static initializer; the static Get goes through it.
		/// </summary>
		public static OTManager instance
		{
			get
			{
				return _instance;
			}
		}

		public OTManager()
		{
			// During static initialization _instance is still null, so only that first
			// construction passes; any later new OTManager() throws.
			if (_instance != null)
			{
				throw new UnityEngine.UnityException("Error: Please use instance to get OTManager.");
			}		
		}
		
		// CoroutineLoadTplLanguage parses on a worker thread while the main thread reads, so every
		// use of _text holds its lock.
		private Dictionary<string, string> _text = new Dictionary<string, string>();
		/// <summary>
		/// Set by the worker after its last file and polled each frame by CoroutineLoadTplLanguage.
		/// </summary>
		private volatile bool _isAddOTComplete = false;
		
		/// <summary>
		/// 判断是否有存在指定ID的文本
		/// </summary>
		/// <param name="textID">文本ID</param>
		/// <returns></returns>
		public bool HasOT(string textID)
		{
			lock (_text)
			{
				return _text.ContainsKey(textID);
			}
		}

		/// <summary>
		/// 往文本管理器添加一个文本内容
		/// </summary>
		/// <param name="textID">ID</param>
		/// <param name="textContent">内容</param>
		public void AddOT(string textID, string textContent)
		{
			lock (_text)
			{
				// The first content for an ID wins: a repeat is logged and dropped, unlike the
				// file parser below, which replaces it.
				if (!_text.ContainsKey(textID))
				{
					_text.Add(textID, textContent);
				}
				else 
				{
					Log.Error("AddOT - Error: Duplicate " + textID + " in OT files");
				}
			}
		}
		
		/// <summary>
		/// 清理文字表的数据
		/// </summary>
		public void Clear()
		{
			lock (_text)
			{
				_text.Clear();
			}
		}
		
		/// <summary>
		/// 添加文字
		/// </summary>
		public void AddOT(string text)
		{
			// Drops each // comment to the end of its line along with the whitespace around it,
			// and parses the pieces separately.
			string[] container = Regex.Split(text, @"\s*//.*\s*");
			
			// One file's text goes in whole, so a reader never sees part of it.
			lock (_text)
			{
				foreach(var str in container)
				{
					if(string.IsNullOrEmpty(str))
					{
						continue;
					}
				
					// Each word followed by = starts a new entry, so a value runs up to the next
					// ID even on the same line.
					MatchCollection matches = Regex.Matches(str, @"\w+=");
					// Splitting on the same pattern puts whatever precedes the first ID at index 0.
					// For "a=Hi b=Yo" the matches are "a=" and "b=", and the parts are "", "Hi " and
					// "Yo", so matches[i] pairs with values[i+1].
					string[] values = Regex.Split(str, @"\w+=");
				
					for(int i=0; i<matches.Count; i++)
					{
						string textID = matches[i].Value;
						textID = textID.Substring(0, textID.Length-1);
					
						// A later entry for an ID replaces the earlier one, even from a previous
						// load, so loading over a table updates matching IDs and keeps the rest.
						if (_text.ContainsKey(textID))
						{
							_text.Remove(textID);
						}
					
						string textContent = values[i+1];
					
						// Tabs and line breaks are removed but spaces stay, and only a written
						// backslash-n becomes a newline, so a value spread over two lines joins
						// without a gap.
						textContent = Regex.Replace(textContent, @"[\t\r\n]+", string.Empty);
						textContent = Regex.Replace(textContent, @"\\n", "\n");
							
						_text.Add(textID, textContent);
					}
				}
			}
		}
		
		/// <summary>
		/// 文本替换函数(静态) 获得文本
		/// </summary>
		/// <param name="key">文本的KEY值</param>
		/// <param name="args">替换掉文本里包含的#号参数</param>
		/// <returns>返回的文本</returns>
		public static string Get(string key, params string[] args)
		{
			return instance.GetOT(key, args);
		}
		
		/// <summary>
		/// 文本替换函数(动态) 获得文本
		/// </summary>
		/// <param name="key">文本的KEY值</param>
		/// <param name="args">替换掉文本里包含的#号参数</param>
		/// <returns>返回的文本</returns>
		public string GetOT(string key, params string[] args)
		{
			lock (_text)
			{
				if(_text.ContainsKey(key))
				{
					if(args.Length > 0)
					{
						// 多参数替换
						return Regex.Replace(_text[key], "#\\d", 
										delegate(Match match) 
										{
											// One digit follows each #, and markers count from 1:
											// "Gain #1 gold, #2 gems" with args {"5", "3"} gives
											// "Gain 5 gold, 3 gems".
											int argIndex = int.Parse(match.Groups[0].Value.Substring(1));
					                        return args[argIndex - 1];
					                    });
					}
				
					// 不需要参数替换
					return _text[key];
				}
			
			}
			
			// A missing key gives the empty string.
			return string.Empty;
		}

		private string[] _GetLanguageArray(Language lan) {
			return new string[] { "LANGUAGE_" + lan.ToString() };
		}
		
		private void _OnLanguageComplete(){
			// Reads GameConfig.LANGUAGE, not a parameter, so ReplaceLanguage sets it before
			// loading.
			for (int i = 0; i < ResConfig.TPL_LANS_PREFIX.Length; i++)
			{
				// Tries the language's own bundle first, then the shared LANGUAGE bundle under a
				// folder named for the language; a file found in neither is skipped.
				TextAsset text = Resourcer.Get<TextAsset> ("LANGUAGE_" + GameConfig.LANGUAGE.ToString (), ResConfig.TPL_LANS_PREFIX [i] + GameConfig.LANGUAGE.ToString());
				if(text == null) {
					string assetPath = GameConfig.LANGUAGE.ToString () + "/" + ResConfig.TPL_LANS_PREFIX [i] + GameConfig.LANGUAGE.ToString ();
					text = Resourcer.Get<TextAsset>("LANGUAGE", assetPath);
				}
				
				if (text != null)
					AddOT (text.text);
			}
			JZLocalize.Refresh ();
			
			//刷新玩家面板
			PureMVC.Patterns.Facade.Instance.SendNotification ("UPDATE_PLAYER_PANEL");
			//刷新系统设置
			PureMVC.Patterns.Facade.Instance.SendNotification ("UPDATE_SYSTEM_SETTING");
			
			//通知
			EventManager.Dispatch (PlayerManager.instance, "UPDATE_LANGUAGE", new object[0]);
		}
		
		public void LoadTplLanguage(Language lan)
		{
			// The text arrives later through _OnLanguageComplete, but the choice is saved to
			// GamePrefs at once.
			VersionHelper.instance.LoadLanguage(_GetLanguageArray(lan), _OnLanguageComplete);
			GamePrefs.SetInt ("jzLanguage", (int)lan);
		}
		
		public IEnumerator CoroutineLoadTplLanguage(Language lan)
		{
			List<string> ots = new List<string>();
			for (int i = 0; i < ResConfig.TPL_LANS_PREFIX.Length; i++)
			{
				string name = ResConfig.TPL_LANS_PREFIX [i];
				TextAsset text = Resourcer.Get<TextAsset> ("LANGUAGE_" + GameConfig.LANGUAGE.ToString (), name + GameConfig.LANGUAGE.ToString());
				
				if(text == null) {
					string assetPath = GameConfig.LANGUAGE.ToString () + "/" + name + GameConfig.LANGUAGE.ToString ();
					text = Resourcer.Get<TextAsset>("LANGUAGE", assetPath);
				}
				
				if (text != null)
					ots.Add (text.text);
			}
			
			// Reset before the thread starts so the wait below cannot end on a flag left true by
			// an earlier load.
			_isAddOTComplete = false;
			new System.Threading.Thread (_OnAddOT){ IsBackground = true }.Start (ots);
			
			// Yields one frame at a time until the worker finishes, so the refresh below sees the
			// full table.
			while (!_isAddOTComplete) {
				yield return null;
			}
			
			JZLocalize.Refresh ();
			//刷新玩家面板
			PureMVC.Patterns.Facade.Instance.SendNotification ("UPDATE_PLAYER_PANEL");
			//刷新系统设置
			PureMVC.Patterns.Facade.Instance.SendNotification ("UPDATE_SYSTEM_SETTING");
			//更新语言
			GamePrefs.SetInt("jzLanguage", (int)lan);
		}
		
		private void _OnAddOT(object data)
		{
			List<string> ots = data as List<string>;
			for(int i = 0;i < ots.Count;i++){
				AddOT (ots[i]);
			}
			
			_isAddOTComplete = true;
		}

		public void ReplaceLanguage(Language lan) {
			if(GameConfig.LANGUAGE != lan) {
				// Returns early, leaving the table untouched, for the language already active or a
				// value outside the enum, such as a cast integer.
				if(System.Enum.IsDefined(typeof(Language), lan)) {
					GameConfig.LANGUAGE=lan;
				} else {
					return;
				}
			} else {
				return;
			}
			// Clears first so IDs found only in the old language do not remain after the new files
			// load.
			Clear ();
			LoadTplLanguage (lan);
		}
	}
}
