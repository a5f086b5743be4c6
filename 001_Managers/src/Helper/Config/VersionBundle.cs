namespace Helper.Config
{
	/// <summary>
	/// One downloadable asset bundle of the version list: its id and the player level it belongs to.
	/// </summary>
	public class VersionBundle
	{
		public string id;
		public int level;
	}
}
