namespace NetProtocol
{
	/// <summary>
	/// A team of the enemy guild: its number (from 1), heroes and power.
	/// </summary>
	public class EnemyTeam
	{
		public int teamId;
		public EnemyHero[] heros;
		public int power;
	}
}
