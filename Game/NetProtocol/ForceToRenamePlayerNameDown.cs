namespace NetProtocol
{
	/// <summary>
	/// Push 13114: the player must choose a new name.
	/// </summary>
	public class ForceToRenamePlayerNameDown
	{
	}
}
