/// <summary>
/// Holds notification names for the town screen as constants whose values equal their names, so
/// code that sends the raw string, such as "HIDE_SELECT_PANEL" style calls, matches a constant
/// exactly. TownMediator subscribes to most of them. UPDATE_ACTIVITY_TIME and SHOW_HIDE_MODULE are
/// not in its interest list, so sending them does not reach it.
/// </summary>
public class TownNotes
{
	public const string PUSH_TOWNUI_STATE = "PUSH_TOWNUI_STATE";
	public const string POP_TOWNUI_STATE = "POP_TOWNUI_STATE";
	public const string SHOW_TOWNUI_RIGHT_BAR = "SHOW_TOWNUI_RIGHT_BAR";
	public const string HIDE_TOWNUI_RIGHT_BAR = "HIDE_TOWNUI_RIGHT_BAR";
	public const string UPDATE_ACTIVITY_TIME = "UPDATE_ACTIVITY_TIME";
	public const string UPDATE_SIGNINMONTH = "UPDATE_SIGNINMONTH";
	public const string UPDATE_TOWN_PLAYINFO = "UPDATE_TOWN_PLAYINFO";
	public const string SHOW_DOWN_GIFT_PANEL = "SHOW_DOWN_GIFT_PANEL";
	public const string HIDE_DOWN_GIFT_PANEL = "HIDE_DOWN_GIFT_PANEL";
	public const string SHOW_HIDE_MODULE = "SHOW_HIDE_MODULE";
    public const string FACEBOOK_BIND = "FACEBOOK_BIND";
    public const string HIDE_FACEBOOK_BIND = "HIDE_FACEBOOK_BIND";
    public const string SHOW_NEW_PRIVATE_CHAT_NOTIFICATION = "SHOW_NEW_PRIVATE_CHAT_NOTIFICATION";
    public const string SHOW_PRIVATE_CHAT = "SHOW_PRIVATE_CHAT";
	public const string SHOW_TOP_CENTER = "SHOW_TOP_CENTER";
	public const string HIDE_TOP_CENTER = "HIDE_TOP_CENTER";
	public const string SHOW_TOP_RIGHT = "SHOW_TOP_RIGHT";
	public const string HIDE_TOP_RIGHT = "HIDE_TOP_RIGHT";
}
