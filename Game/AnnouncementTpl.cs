/*
 * Announcement rows in a Unity asset, with begin and end times as strings and isOpen as an int.
 */
using UnityEngine;

[System.Serializable]
public class AnnouncementTplItem
{
	public int id;
	public string pic_id;
	public int pic_position;
	public AnnouncementType type;
	public string effect;
	public int isOpen;
	public string begintime;
	public string endtime;
}

public class AnnouncementTpl : ScriptableObject
{
	public AnnouncementTplItem[] tpls;
}
