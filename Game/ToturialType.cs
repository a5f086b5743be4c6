/// <summary>
/// The game's tutorials.
/// </summary>
public enum ToturialType
{
    /// <summary>
    /// Members take values from 0 in order, so inserting or reordering one changes the value of
    /// every member after it.
    /// </summary>
    Lottery_TurnOver1,
    Lottery_TurnOver2,
    Copy_fight_entry,
    Hero_select_Panel,
    Learn_Equip,
    Learn_Skill_LevelUp,
    Arena_First_LevelUp,
    Learn_Evolve,
    Open_Shop,
    Open_Enchant,
    Open_Activity,
    Open_Expedition,
    Open_Guild,
    Open_Ancient,
    Task_ZhouSi_1,
    Task_ZhouSi_2,
    Task_XiaoLu_1,
    Task_XiaoLu_2,
    Task_XiaoLu_3,
    Finish_Ten_Turn,
    Set_PVP_Team,
    Get_New_Hero,
    UP_LEVEL_MAX,
}
