/// <summary>
/// The versions of the game's downloadable assets.
/// </summary>
public class VersionSystem
{
    /// <summary>
    /// Levels of asset bundles: a level's download takes the bundles of levels 1 to it.
    /// </summary>
    public enum LevelAsset
    {
        DownloadGift = 2,
    }
}
