namespace NetProtocol
{
	/// <summary>
	/// Protocol codes of tasks and achievements.
	/// </summary>
	public enum TaskProtocol
	{
		GET_ACHIEVEMENT_LIST_UP = 21001,
		GET_TASK_AWARD_UP = 21002,
	}
}
