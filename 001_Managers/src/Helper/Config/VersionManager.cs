namespace Helper.Config
{
	/// <summary>
	/// The asset bundles this version of the game should load.
	/// </summary>
	public class VersionManager
	{
		public VersionBundle[] shouldLoadBundles = new VersionBundle[0];
	}
}
