using System.Collections.Generic;
using NetProtocol;
using PureMVC.Patterns;

/// <summary>
/// The guild's mercenaries: all of them, and those the player dispatched.
/// </summary>
public class GuildProxy : Proxy
{
	public new const string NAME = "GuildProxy";

	public GuildMercenaryDown[] allMercenaries = new GuildMercenaryDown[0];
	public List<GuildMercenaryDown> myMercenaries = new List<GuildMercenaryDown>();

	public GuildProxy() : base(NAME)
	{
	}

	public void SetMercenaries(GuildMercenaryDown[] all)
	{
		allMercenaries = all;
		myMercenaries = new List<GuildMercenaryDown>(all).FindAll(it => it.playerName == PlayerManager.me.playerName);
	}
}
