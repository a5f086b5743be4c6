using NetProtocol;
using UnityEngine;

/// <summary>
/// A place for a mercenary the player dispatched: its portrait, or empty.
/// </summary>
public class GuildMyMercenaryItem : MonoBehaviour, IAsynPhalanxItem<GuildMercenaryDown>
{
	private GuildMercenaryDown _data;

	public GuildMercenaryDown data
	{
		get { return _data; }
		set
		{
			_data = value;
			HeroPhoto photo = UIUtil.GetChildByName<HeroPhoto>(gameObject, "photo", true);
			photo.gameObject.SetActive(value != null);
			if (value != null)
			{
				photo.UpdateContent(new GuildMercenaryData(value));
			}
		}
	}
}
