/// <summary>
/// Stand-in for the analytics service, which is not reached from here: events go to the log.
/// </summary>
public static class GameAnalytics
{
	public static void OnPlayerLevelUp()
	{
		UnityEngine.Debug.Log("Analytics: player level up");
	}
}
