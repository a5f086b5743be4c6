namespace Helper.Config
{
	/// <summary>
	/// One downloadable asset bundle of the version list: its id, the player level it belongs to and
	/// its size in bytes.
	/// </summary>
	public class VersionBundle
	{
		public string id;
		public int level;
		public uint size;
	}
}
