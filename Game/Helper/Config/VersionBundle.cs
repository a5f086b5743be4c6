namespace Helper.Config
{
	/// <summary>
	/// One downloadable asset bundle of the version list: its id, version, the player level it
	/// belongs to and its size in bytes; isCached when the cache holds this version of it.
	/// </summary>
	public class VersionBundle
	{
		public string id;
		public string version;
		public int level;
		public uint size;
		[System.NonSerialized]
		public bool isCached;
	}
}
