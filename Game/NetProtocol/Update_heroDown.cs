namespace NetProtocol
{
	/// <summary>
	/// A hero's state: its level, stars, grade (and its index into the equipment's grades), total
	/// exp, power and equipment (when sent).
	/// </summary>
	public class Update_heroDown
	{
		public int heroId;
		public int level;
		public int star;
		public int grade;
		public int gradeIndex;
		public int exp;
		public int power;
		public EquipData[] equips;
	}
}
