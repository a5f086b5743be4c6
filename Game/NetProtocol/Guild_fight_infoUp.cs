namespace NetProtocol
{
	/// <summary>
	/// Request 30030: the state of the guild fight.
	/// </summary>
	public class Guild_fight_infoUp
	{
	}
}
