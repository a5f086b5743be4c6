namespace NetProtocol
{
	/// <summary>
	/// Push 13115: the guild must choose a new name.
	/// </summary>
	public class GuildForceToModifyNameDown
	{
	}
}
