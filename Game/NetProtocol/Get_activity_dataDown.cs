namespace NetProtocol
{
	/// <summary>
	/// Reply 22001: the day of the week of the activities and prophecies, and the state of each activity chapter.
	/// </summary>
	public class Get_activity_dataDown
	{
		public int today, number;
		public ActivityData[] activity;
	}
}
