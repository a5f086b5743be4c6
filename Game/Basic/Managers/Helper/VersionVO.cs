/*
 * Holds one version entry's fields; version starts as "0" and every flag as false.
 */
namespace Basic.Managers.Helper
{
	public class VersionVO
	{
		public string id;
		public string url;
		public string version = "0";
		public string level;
		
		public bool imDownload;
		public bool isEncrypted;
		public bool shouldUpdate;
		
		public bool existCacheVersion;
		
		public bool isAssetsBundle;
	}
}
