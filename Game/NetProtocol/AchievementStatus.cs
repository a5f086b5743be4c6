namespace NetProtocol
{
	/// <summary>
	/// A task's state: under way, done with its reward waiting, reward taken.
	/// </summary>
	public enum AchievementStatus
	{
		UNFINISHED,
		FINISHED,
		All_FINISHED,
	}
}
