namespace NetProtocol
{
	/// <summary>
	/// A hero of an enemy team: template (cfg_id), level, stars, grade colour and health left.
	/// </summary>
	public class EnemyHero
	{
		public int cfg_id;
		public int level;
		public int star;
		public int color;
		public int hp;
	}
}
