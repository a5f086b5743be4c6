namespace NetProtocol
{
	/// <summary>
	/// A formation: its type (FormationType), the hero ids of each of its teams and, for a guild
	/// defence, the enemy teams.
	/// </summary>
	public class FormationData
	{
		public int type;
		public int[][] teams;
		public EnemyTeam[] enemy = new EnemyTeam[0];
	}
}
