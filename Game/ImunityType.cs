/// <summary>
/// Base immunity kinds; ImunityTypeExt keeps the extended ones as int codes.
/// </summary>
public enum ImunityType
{
	Magic,
	Phy,
	NoDuration
}
