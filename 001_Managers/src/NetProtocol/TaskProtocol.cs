namespace NetProtocol
{
	/// <summary>
	/// Protocol codes of tasks and achievements.
	/// </summary>
	public enum TaskProtocol
	{
		GET_ACHIEVEMENT_LIST_UP = 21001,
	}
}
