using Helper.Config;

/// <summary>
/// The loading of one asset bundle: whether it is over, and how far it has gone (0 to 1).
/// </summary>
public interface IBundleLoader
{
	bool isLoadEnd { get; }
	VersionBundle versionBundle { get; }
	float GetProgress();
}
