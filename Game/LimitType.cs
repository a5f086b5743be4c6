/// <summary>
/// What an open-limit row's level is of (OpenLimitTplItem.type).
/// </summary>
public enum LimitType
{
	LEVEL = 1,
	VIP = 2
}
