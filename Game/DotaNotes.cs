/// <summary>
/// Defines string constants whose values are identical to their own names, grouped by region:
/// entering and leaving battle, result-screen actions, in-battle control steps, per-mode
/// battle-over notices, and tutorial and QTE panel commands. No value repeats another, so string
/// comparison alone tells any two of them apart, and a new constant needs a value distinct from all
/// of these.
/// </summary>
public class DotaNotes
{
	#region 外部
	//进入战斗(附带战斗类型，SCopyMgr.p_csCopyMapCid优先级更高)
	public const string EXTERNAL_ENTER_DOTA = "EXTERNAL_ENTER_DOTA";
	//进入成功({ bool[] _mapMonsterMeshLoader,ByteArray _monsterData,SHospitalType _healType})
	public const string EXTERNAL_ENTER_DOTA_SUCCESS = "EXTERNAL_ENTER_DOTA_SUCCESS";
	//自动战斗手动退出点击退出
	public const string EXTERNAL_EXIT_DOTA = "EXTERNAL_EXIT_DOTA";
	#endregion
	#region 帮助界面
	//胜利界面操作
	public const string DOTA_OPERATION = "DOTA_OPERATION";
	//胜利界面再来一次
	public const string DOTA_REPLAY = "DOTA_REPLAY";
	//胜利界面退出
	public const string DOTA_EXIT = "DOTA_EXIT";
	//英雄死亡并逃跑
	public const string DOTA_SOMEONE_DIE = "DOTA_SOMEONE_DIE";
	#endregion

	#region Control
	//初始化战斗数据
	public const string DOTA_INIT = "DOTA_INIT";
	//跑关
	public const string DOTA_GOON = "DOTA_GOON";
	//装备贴士
	public const string DOTA_GOON_TIP = "DOTA_GOON_TIP";
	//更新拾取的装备贴士
	public const string DOTA_UPDATE_PICKUP = "DOTA_UPDATE_PICKUP";
	//清除UI
	public const string DOTA_CLEAR_UI = "DOTA_CLEAR_UI";
	//英雄血条和能量条隐藏与否
	public const string DOTA_SET_ENERGY_AND_BLOOD_DISABLE = "DOTA_SET_ENERGY_AND_BLOOD_DISABLE";
	//拾取所有物品至n秒后执行
	public const string DOTA_PICK_ALL = "DOTA_PICK_ALL";
	//进入下一关
	public const string DOTA_NEXT = "DOTA_NEXT";
	//进入下一波
	public const string DOTA_NEXT_OPP = "DOTA_NEXT_OPP";
	//重播结束
	public const string DOTA_REPLAY_OVER = "DOTA_REPLAY_OVER";
	//超杀
	public const string DOTA_SUPER_SKILL = "DOTA_SUPER_SKILL";
	#endregion
	#region Dota结束
	public const string COPY_DOTA_OVER = "COPY_DOTA_OVER";//副本战斗结束
	public const string EXPEDITION_DOTA_OVER = "EXPEDITION_DOTA_OVER";//远征战斗结束
	public const string PVP_DOTA_OVER = "PVP_DOTA_OVER";//pvp战斗结束
	public const string GUILD_DOTA_OVER = "GUILD_DOTA_OVER";//工会战斗结束
	public const string ACTIVITY_DOTA_OVER = "ACTIVITY_DOTA_OVER";//活动所有战斗结束
	#endregion
	#region ToturialCmd
	/// <summary>
	/// The tutorial commands come in show/hide pairs for unneeded components, the hero photo, the
	/// tutorial itself and the QTE panel, while the tutorial-over, QTE button position and
	/// click-finish commands have no partner.
	/// </summary>
	public const string DOTA_HIDE_NO_NEED_COMPONENT = "DOTA_HIDE_NO_NEED_COMPONENT";
	public const string DOTA_SHOW_NO_NEED_COMPONENT = "DOTA_SHOW_NO_NEED_COMPONENT";
	public const string DOTA_HIDE_HERO_PHOTO = "DOTA_HIDE_HERO_PHOTO";
	public const string DOTA_SHOW_HERO_PHOTO = "DOTA_SHOW_HERO_PHOTO";
	public const string SHOW_DOTA_TOTURIAL = "SHOW_DOTA_TOTURIAL";
	public const string HIDE_DOTA_TOTURIAL = "HIDE_DOTA_TOTURIAL";
	public const string OVER_DOTA_TOTURIAL = "OVER_DOTA_TOTURIAL";
	public const string SHOW_QTE_PANEL = "SHOW_QTE_PANEL";
	public const string HIDE_QTE_PANEL = "HIDE_QTE_PANEL";
	public const string SET_QTE_BUTTON_POSITION = "SET_QTE_BUTTON_POSITION";
	/// <summary>
	/// The string repeats the identifier's spelling exactly, so changing the spelling in only one
	/// of the two alters the value that any string comparison sees.
	/// </summary>
	public const string QTE_BUTTION_CLICK_FINISH = "QTE_BUTTION_CLICK_FINISH";
	public const string FIGHT_FRAME_DATA = "FIGHT_FRAME_DATA";
	#endregion

	public const string FIGHT_DROP = "FIGHT_DROP";
	public const string FIGHT_QUICK_MATCH_REPLAY_OVER = "FIGHT_QUICK_MATCH_REPLAY_OVER";             //战斗快速匹配战斗结束
}
