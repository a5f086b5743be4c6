namespace Helper.Config
{
	/// <summary>
	/// The loading of one asset bundle.
	/// </summary>
	public interface IBundleLoader
	{
	}
}
