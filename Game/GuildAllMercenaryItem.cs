using Basic.Managers;
using NetProtocol;
using UnityEngine;

/// <summary>
/// A mercenary of the guild: its portrait and owner. A click asks for its details.
/// </summary>
public class GuildAllMercenaryItem : MonoBehaviour, IAsynPhalanxItem<GuildMercenaryDown>
{
	private GuildMercenaryDown _data;

	public GuildMercenaryDown data
	{
		get { return _data; }
		set
		{
			_data = value;
			Pool.GetComponent<HeroPhoto>(gameObject).UpdateContent(new GuildMercenaryData(value));
			UIUtil.GetChildByName<UILabel>(gameObject, "txtOwner").text = value.playerName;
			Pool.GetComponent<UIEventListener>(gameObject).onClick = go => ProtocolManager.Send((int)PacketEnum.TYPE_GET_MERCENARY_DETAIL, _data);
		}
	}
}
