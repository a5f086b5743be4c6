namespace NetProtocol
{
	/// <summary>
	/// A task or achievement of the player (AchievementStatus), of the main or activity list (Layout_TaskPanel.ClassifyIndex).
	/// </summary>
	public class Update_achievementDown
	{
		public int id, type, status;
	}
}
