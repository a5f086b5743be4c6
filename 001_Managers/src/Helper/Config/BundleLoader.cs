using UnityEngine;

namespace Helper.Config
{
	/// <summary>
	/// One asset bundle, opened from the cache folder.
	/// </summary>
	public class BundleLoader : IBundleLoader
	{
		public readonly string id;
		private AssetBundle _bundle;

		public BundleLoader(string id)
		{
			this.id = id;
		}

		public bool isLoaded
		{
			get { return _bundle != null; }
		}

		public bool Load()
		{
			_bundle = AssetBundle.LoadFromFile(System.IO.Path.Combine(GameConfig.CACHE_ASSETS_PATH, "Bundles", id));
			return isLoaded;
		}

		public object GetAsset(string name, System.Type type)
		{
			return _bundle.LoadAsset(name, type);
		}
	}
}
