using UnityEngine;

namespace Helper.Config
{
	/// <summary>
	/// One asset bundle, opened from the cache folder.
	/// </summary>
	public class BundleLoader : IBundleLoader
	{
		public readonly string id;
		private readonly VersionBundle _versionBundle;
		private AssetBundle _bundle;
		private bool _isLoadEnd;

		public BundleLoader(VersionBundle versionBundle)
		{
			id = versionBundle.id;
			_versionBundle = versionBundle;
		}

		public VersionBundle versionBundle
		{
			get { return _versionBundle; }
		}

		public bool isLoadEnd
		{
			get { return _isLoadEnd; }
		}

		public float GetProgress()
		{
			return _isLoadEnd ? 1 : 0;
		}

		public bool isLoaded
		{
			get { return _bundle != null; }
		}

		public bool Load()
		{
			_bundle = AssetBundle.LoadFromFile(System.IO.Path.Combine(GameConfig.CACHE_ASSETS_PATH, "Bundles", id));
			_isLoadEnd = true;
			return isLoaded;
		}

		public object GetAsset(string name, System.Type type)
		{
			return _bundle.LoadAsset(name, type);
		}
	}
}
